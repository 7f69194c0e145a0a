/*
 * Returns the localized name of an entity type stored under "Entity." plus the enum name, such as
 * "Entity.UNIT", lowercased if asked.
 */
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.Client.Language;

namespace PELDEBEX.Library.ClientLibrary
{
    public static class Entity
    {
        public static string GetCurrentEntityName(EntityType entityType, bool lowerCase)
        {
            string name = LanguageService.GetString("Entity." + entityType);
            return lowerCase ? name.ToLower() : name;
        }
    }
}

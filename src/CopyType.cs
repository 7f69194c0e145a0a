/*
 * Cut makes a drop also remove the old links and list nodes; Copy keeps them.
 */
namespace PELDEBEX.Client.Framework
{
    public enum CopyType
    {
        Copy,
        Cut
    }
}

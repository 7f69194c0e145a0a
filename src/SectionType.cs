/*
 * Enumerations naming recording sort columns and ascending or descending order.
 */
namespace PELDEBEX.Client.Recording.ListPanel
{
    public enum RecordingSortColumn
    {
        Name,
        StartTime,
        EndTime,
        Duration,
    }

    public enum SortOrder
    {
        ASC,
        DESC
    }
}

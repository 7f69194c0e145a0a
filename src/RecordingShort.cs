/*
 * Recording data; the long form adds TempLoc, which the in-memory server sets to the temporary
 * file holding the content.
 */
namespace PELDEBEX.ServerCluster.Recording
{
    public class RecordingShort
    {
        public int Id;
        public string Name;
        public string Comment;
    }

    public class RecordingLong : RecordingShort
    {
        public string TempLoc;
    }
}

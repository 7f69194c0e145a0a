/*
 * Wraps one recording as a list item; ItemId is the recording's Id and throws while Recording is
 * null.
 */
using PELDEBEX.ServerCluster.Recording;

namespace PELDEBEX.Client.Framework.Recording.Action.EventArgs
{
    public class NewRecordingEventArgs : System.EventArgs
    {
        public RecordingShort Recording { get; set; }

        public int ItemId => Recording.Id;
    }
}

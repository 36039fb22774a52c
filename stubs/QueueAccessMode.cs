// Stand-in for MSMQ's queue access modes.
namespace System.Messaging
{
    /// <summary>
    /// How a <see cref="MessageQueue"/> is opened.
    /// </summary>
    public enum QueueAccessMode
    {
        SendAndReceive
    }
}

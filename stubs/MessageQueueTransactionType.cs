// Stand-in for MSMQ's transaction types.
namespace System.Messaging
{
    /// <summary>
    /// How a send joins a transaction; Automatic joins the ambient one.
    /// </summary>
    public enum MessageQueueTransactionType
    {
        Automatic
    }
}

// Stand-in for an MSMQ message.
namespace System.Messaging
{
    /// <summary>
    /// A message in a <see cref="MessageQueue"/>.
    /// </summary>
    public class Message
    {
        public object Body { get; set; }
    }
}

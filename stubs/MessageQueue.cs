// Stand-in for an MSMQ queue: queues live in this process's memory, and a send inside a
// transaction reaches its queue only if that transaction commits.
using System.Collections.Generic;
using System.Transactions;

namespace System.Messaging
{
    /// <summary>
    /// A message queue, found by its path.
    /// </summary>
    public class MessageQueue : IDisposable
    {
        private static readonly Dictionary<string, List<Message>> queues = new Dictionary<string, List<Message>>();
        private readonly List<Message> messages;

        public MessageQueue(string path)
        {
            messages = queues[path];
        }

        public MessageQueue(string path, bool sharedModeDenyReceive, bool enableCache, QueueAccessMode accessMode)
            : this(path)
        {
        }

        public static bool Exists(string path)
        {
            return queues.ContainsKey(path);
        }

        public static MessageQueue Create(string path, bool transactional)
        {
            queues.Add(path, new List<Message>());
            return new MessageQueue(path);
        }

        /// <summary>
        /// Sends the object; inside a transaction it is queued when the transaction commits.
        /// </summary>
        public void Send(object obj, MessageQueueTransactionType transactionType)
        {
            Message message = new Message { Body = obj };
            Transaction transaction = Transaction.Current;
            if (transaction == null)
            {
                messages.Add(message);
                return;
            }
            transaction.TransactionCompleted += (sender, e) =>
            {
                if (e.Transaction.TransactionInformation.Status == TransactionStatus.Committed)
                    messages.Add(message);
            };
        }

        public void Purge()
        {
            messages.Clear();
        }

        public Message[] GetAllMessages()
        {
            return messages.ToArray();
        }

        public void Close()
        {
        }

        public void Dispose()
        {
        }
    }
}

using System.Collections.Generic;
using System.Messaging;
using Apworks.Events;

namespace Apworks.Bus
{
    /// <summary>
    /// An event bus on an MSMQ queue; its sends join the ambient transaction.
    /// </summary>
    public class MessageQueueEventBus : IEventBus
    {
        private readonly string path;
        private readonly List<DomainEvent> events = new List<DomainEvent>();

        public MessageQueueEventBus(string path)
        {
            this.path = path;
        }

        public void BeginTransaction()
        {
            events.Clear();
        }

        public void Publish(DomainEvent domainEvent)
        {
            events.Add(domainEvent);
        }

        /// <summary>
        /// Sends the published events to the queue.
        /// </summary>
        public void Commit()
        {
            using (MessageQueue queue = new MessageQueue(path))
            {
                foreach (DomainEvent domainEvent in events)
                    queue.Send(domainEvent, MessageQueueTransactionType.Automatic);
            }
        }
    }
}

using Apworks.Events;

namespace Apworks.Bus
{
    /// <summary>
    /// A bus of domain events, working within the ambient transaction.
    /// </summary>
    public interface IEventBus
    {
        void BeginTransaction();

        void Publish(DomainEvent domainEvent);

        void Commit();
    }
}

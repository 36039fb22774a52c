using System.EnterpriseServices;
using Apworks;
using Apworks.Bus;
using Apworks.Events;
using Apworks.Events.Storage;
using Apworks.Storage;

namespace TPCDemo.ServicedComponents
{
    /// <summary>
    /// Stores and publishes a domain event in one COM+ transaction.
    /// </summary>
    [Transaction(TransactionOption.Required)]
    public class PublishEventService : ServicedComponent
    {
        /// <summary>
        /// Stores and publishes the event, then commits, or aborts when <paramref name="fail"/>
        /// is true.
        /// </summary>
        public void Publish(DomainEvent domainEvent, bool fail)
        {
            IStorage storage = ObjectContainer.Instance.GetService<IStorage>();
            IEventBus bus = ObjectContainer.Instance.GetService<IEventBus>();

            storage.BeginTransaction();
            bus.BeginTransaction();

            storage.Insert<DomainEventDataObject>(new PropertyBag(new DomainEventDataObject().FromEntity(domainEvent)));
            bus.Publish(domainEvent);

            storage.Commit();
            bus.Commit();

            if (fail)
                ContextUtil.SetAbort();
            else
                ContextUtil.SetComplete();
        }
    }
}

/*
 * Serializable base of domain events, carrying the aggregate, branch, version and time that place
 * each event.
 */
using System;

namespace Apworks.Events
{
    /// <summary>
    /// The base of domain events.
    /// </summary>
    [Serializable]
    public abstract class DomainEvent
    {
        public long Id { get; set; }

        public long AggregateRootId { get; set; }

        public string AggregateRootType { get; set; }

        public long Branch { get; set; }

        public long Version { get; set; }

        public DateTime Timestamp { get; set; }
    }
}

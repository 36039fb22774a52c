using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Apworks.Events.Storage
{
    /// <summary>
    /// One row of the DomainEvents table.
    /// </summary>
    [Table("DomainEvents")]
    public class DomainEventDataObject
    {
        public long Id { get; set; }

        public long AggregateRootId { get; set; }

        public string AggregateRootType { get; set; }

        public long Branch { get; set; }

        public long Version { get; set; }

        public DateTime Timestamp { get; set; }

        /// <summary>
        /// Gets or sets the whole event, serialized.
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// Fills this object from the domain event.
        /// </summary>
        /// <returns>This object.</returns>
        public DomainEventDataObject FromEntity(DomainEvent entity)
        {
            Id = entity.Id;
            AggregateRootId = entity.AggregateRootId;
            AggregateRootType = entity.AggregateRootType;
            Branch = entity.Branch;
            Version = entity.Version;
            Timestamp = entity.Timestamp;
            using (MemoryStream stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, entity);
                Data = stream.ToArray();
            }
            return this;
        }
    }
}

create table [DomainEvents] (
    [Id] bigint not null primary key,
    [AggregateRootId] bigint not null,
    [AggregateRootType] nvarchar(1024) not null,
    [Branch] bigint not null,
    [Version] bigint not null,
    [Timestamp] datetime not null,
    [Data] varbinary(8000) not null
);

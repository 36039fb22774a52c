namespace Apworks.Storage
{
    /// <summary>
    /// A store of rows, working within the ambient transaction.
    /// </summary>
    public interface IStorage
    {
        void BeginTransaction();

        /// <summary>
        /// Inserts the values of the bag into the table of <typeparamref name="T"/>.
        /// </summary>
        void Insert<T>(PropertyBag propertyBag);

        void Commit();
    }
}

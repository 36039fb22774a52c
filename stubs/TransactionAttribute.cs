// Stand-in for the COM+ transaction attribute.
namespace System.EnterpriseServices
{
    /// <summary>
    /// Marks the transaction a serviced component runs in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class TransactionAttribute : Attribute
    {
        public TransactionAttribute(TransactionOption val)
        {
            Value = val;
        }

        public TransactionOption Value { get; private set; }
    }
}

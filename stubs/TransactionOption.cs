// Stand-in for the COM+ transaction options.
namespace System.EnterpriseServices
{
    /// <summary>
    /// The transaction a serviced component needs.
    /// </summary>
    public enum TransactionOption
    {
        Required
    }
}

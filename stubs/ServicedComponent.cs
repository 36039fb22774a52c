// Stand-in for a COM+ serviced component: one marked Required gets a new transaction, set as
// Transaction.Current, when it is created.
using System.Transactions;

namespace System.EnterpriseServices
{
    /// <summary>
    /// The base of COM+ components.
    /// </summary>
    public abstract class ServicedComponent
    {
        protected ServicedComponent()
        {
            TransactionAttribute attribute = (TransactionAttribute)Attribute.GetCustomAttribute(GetType(), typeof(TransactionAttribute));
            if (attribute != null && attribute.Value == TransactionOption.Required)
                Transaction.Current = new CommittableTransaction();
        }
    }
}

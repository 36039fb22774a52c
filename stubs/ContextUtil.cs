// Stand-in for the COM+ context: ends the component's transaction, which is Transaction.Current.
using System.Transactions;

namespace System.EnterpriseServices
{
    /// <summary>
    /// Votes on the current component's transaction.
    /// </summary>
    public static class ContextUtil
    {
        /// <summary>
        /// Commits the current transaction.
        /// </summary>
        public static void SetComplete()
        {
            End().Commit();
        }

        /// <summary>
        /// Rolls the current transaction back.
        /// </summary>
        public static void SetAbort()
        {
            End().Rollback();
        }

        private static CommittableTransaction End()
        {
            CommittableTransaction transaction = (CommittableTransaction)Transaction.Current;
            Transaction.Current = null;
            return transaction;
        }
    }
}

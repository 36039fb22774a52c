/*
 * Checks the same all-or-nothing write without a serviced component, by calling the storage and
 * event bus resolved from ObjectContainer inside a TransactionScope. Setup mirrors the other test
 * class: the queue is created if absent, then purged, and the DomainEvents table is emptied before
 * each test. Each test converts the event to a DomainEventDataObject, opens transactions on
 * storage and bus, inserts and publishes, and commits both. The counts each test expects depend on
 * whether scope.Complete runs before the scope is disposed.
 */
using System;
using System.Data.SqlClient;
using System.Messaging;
using Apworks;
using Apworks.Bus;
using Apworks.Events;
using Apworks.Events.Storage;
using Apworks.Storage;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using System.Transactions;

namespace TPCDemo.Tests
{
    [TestClass()]
    public class Net20Tests
    {
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        [ClassInitialize()]
        public static void MyClassInitialize(TestContext testContext)
        {
            if (!MessageQueue.Exists(@".\private$\TPCDemoQueue"))
                MessageQueue.Create(@".\private$\TPCDemoQueue", true);
        }

        [TestInitialize()]
        public void MyTestInitialize()
        {
            using (MessageQueue mq = new MessageQueue(@".\private$\TPCDemoQueue", false, false, QueueAccessMode.SendAndReceive))
            {
                mq.Purge();
                mq.Close();
            }

            using(SqlConnection connection = new SqlConnection("Data Source=.\\SQLEXPRESS;Initial Catalog=TPCDemoDB;Integrated Security=True;Pooling=False;MultipleActiveResultSets=True;"))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand("delete from [DomainEvents]", connection))
                {
                    command.ExecuteScalar();
                }
                connection.Close();
            }
        }

        /// <summary>
        /// Throws a plain System.Exception, the only type that the failure test's catch filter
        /// accepts.
        /// </summary>
        private void Throw()
        {
            throw new Exception();
        }

        [TestMethod()]
        [Description("Test the DTC by using TransactionScope with successful commit.")]
        public void Net20Tests_DTCViaTransactionScope_CommitSuccess_Test()
        {
            var test = MyEvent.CreateForTest();

            using (TransactionScope scope = new TransactionScope())
            {
                IStorage storage = ObjectContainer.Instance.GetService<IStorage>();
                IEventBus bus = ObjectContainer.Instance.GetService<IEventBus>();

                var domainEventDataObject = new DomainEventDataObject().FromEntity(test);

                // Both per-resource transactions start inside the scope, and the assertions expect
                // their work to follow the scope's outcome rather than their own Commit calls.
                storage.BeginTransaction();
                bus.BeginTransaction();

                storage.Insert<DomainEventDataObject>(new PropertyBag(domainEventDataObject));
                bus.Publish(test);

                storage.Commit();
                bus.Commit();
                // Disposing the scope commits the ambient transaction only after Complete has been
                // called, and the expected counts of 1 rely on that.
                scope.Complete();
            }

            var dataCount = ValidationUtil.ReadDataCount();
            var messageCount = ValidationUtil.ReadMessageCount();

            Assert.AreEqual<int>(1, dataCount);
            Assert.AreEqual<int>(1, messageCount);
        }

        [TestMethod()]
        [Description("Test the DTC by using TransactionScope with failed commit.")]
        public void Net20Tests_DTCViaTransactionScope_CommitFailed_Test()
        {
            var test = MyEvent.CreateForTest();
            // The catch filter matches only the exact Exception type thrown by Throw, so any other
            // failure, such as one from storage or the bus, propagates and fails the test.
            try
            {
                using (TransactionScope scope = new TransactionScope())
                {
                    IStorage storage = ObjectContainer.Instance.GetService<IStorage>();
                    IEventBus bus = ObjectContainer.Instance.GetService<IEventBus>();

                    var domainEventDataObject = new DomainEventDataObject().FromEntity(test);

                    storage.BeginTransaction();
                    bus.BeginTransaction();

                    storage.Insert<DomainEventDataObject>(new PropertyBag(domainEventDataObject));
                    bus.Publish(test);

                    storage.Commit();
                    bus.Commit();

                    // Bomb.
                    this.Throw();

                    // Never reached, because the throw above skips Complete; the scope is then
                    // disposed uncompleted and rolls back even though both Commit calls ran.
                    scope.Complete();
                }
            }
            catch (Exception e) when (e.GetType() == typeof(Exception)) { }

            // The counts are read after the scope has been disposed, so they see the rolled-back
            // state.
            var dataCount = ValidationUtil.ReadDataCount();
            var messageCount = ValidationUtil.ReadMessageCount();

            Assert.AreEqual<int>(0, dataCount);
            Assert.AreEqual<int>(0, messageCount);
        }
    }
}

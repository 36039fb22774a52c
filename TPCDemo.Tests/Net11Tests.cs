/*
 * Runs end-to-end checks that publishing an event through PublishEventService writes a row to the
 * DomainEvents table and a message to a local private queue, or neither. Class setup creates the
 * queue if it is absent. Per-test setup purges the queue and empties the table, so each test
 * starts from zero. Counts are then read through ValidationUtil, and one test reads back the
 * stored bytes and the queued body to compare the event's name fields.
 */
using System.Data.SqlClient;
using System.IO;
using System.Messaging;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using TPCDemo.ServicedComponents;


namespace TPCDemo.Tests
{
    [TestClass()]
    public class Net11Tests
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
            // Passing true as the second argument creates the queue as transactional; an existing
            // queue is reused whatever its mode.
            if (!MessageQueue.Exists(@".\private$\TPCDemoQueue"))
                MessageQueue.Create(@".\private$\TPCDemoQueue", true);
        }

        [TestInitialize()]
        public void MyTestInitialize()
        {
            // The purge and the delete below reset shared external state, and the tests assert
            // absolute counts of 1 or 0 that would be off if an earlier test's row or message
            // remained.
            using (MessageQueue mq = new MessageQueue(@".\private$\TPCDemoQueue", false, false, QueueAccessMode.SendAndReceive))
            {
                mq.Purge();
                mq.Close();
            }

            using (SqlConnection connection = new SqlConnection("Data Source=.\\SQLEXPRESS;Initial Catalog=TPCDemoDB;Integrated Security=True;Pooling=False;MultipleActiveResultSets=True;"))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand("delete from [DomainEvents]", connection))
                {
                    command.ExecuteScalar();
                }
                connection.Close();
            }
        }

        [TestMethod()]
        [Description("Test the DTC by using ServicedComponent with successful commit.")]
        public void Net11Tests_DTCViaServicedComponent_CommitSuccess_Test()
        {
            var test = MyEvent.CreateForTest();

            PublishEventService svc = new PublishEventService();
            // Passing false is the success case, so one row and one message are expected.
            svc.Publish(test, false);

            var dataCount = ValidationUtil.ReadDataCount();
            var messageCount = ValidationUtil.ReadMessageCount();

            Assert.AreEqual<int>(1, dataCount);
            Assert.AreEqual<int>(1, messageCount);
        }

        [TestMethod()]
        [Description("Test the DTC by using ServicedComponent with failed commit.")]
        public void Net11Tests_DTCViaServicedComponent_CommitFailed_Test()
        {
            var test = MyEvent.CreateForTest();

            PublishEventService svc = new PublishEventService();

            // Passing true is expected to leave neither a row nor a message, so both counts stay
            // at the zero left by setup.
            svc.Publish(test, true);

            var dataCount = ValidationUtil.ReadDataCount();
            var messageCount = ValidationUtil.ReadMessageCount();

            Assert.AreEqual<int>(0, dataCount);
            Assert.AreEqual<int>(0, messageCount);
        }

        [TestMethod()]
        [Description("Test that the stored row and the queued message both hold the published event.")]
        public void Net11Tests_PublishedEventContent_Test()
        {
            new PublishEventService().Publish(MyEvent.CreateForTest(), false);

            MyEvent stored, queued;
            using (SqlConnection connection = new SqlConnection("Data Source=.\\SQLEXPRESS;Initial Catalog=TPCDemoDB;Integrated Security=True;Pooling=False;MultipleActiveResultSets=True;"))
            {
                connection.Open();
                using (SqlCommand command = new SqlCommand("select [Data] from [DomainEvents]", connection))
                {
                    // ExecuteScalar returns the Data column of the first row, which after setup
                    // and one publish is the only row, and its bytes are read back as a MyEvent
                    // with BinaryFormatter.
                    stored = (MyEvent)new BinaryFormatter().Deserialize(new MemoryStream((byte[])command.ExecuteScalar()));
                }
            }
            using (MessageQueue mq = new MessageQueue(@".\private$\TPCDemoQueue"))
            {
                // GetAllMessages returns a snapshot without removing anything, and index 0 is the
                // only message after the purge and one publish.
                queued = (MyEvent)mq.GetAllMessages()[0].Body;
            }

            // CreateForTest sets "Alex" and "Sample", so joining them with a space gives "Alex
            // Sample" for both copies.
            Assert.AreEqual("Alex Sample", stored.FirstName + " " + stored.LastName);
            Assert.AreEqual("Alex Sample", queued.FirstName + " " + queued.LastName);
        }
    }
}

/*
 * Reads the current number of rows in DomainEvents and of messages in the demo queue, the two
 * counts that the tests compare against 0 or 1.
 */
using System.Data.SqlClient;
using System.Messaging;

namespace TPCDemo.Tests
{
    internal static class ValidationUtil
    {
        public static int ReadDataCount()
        {
            int count = 0;
            using (SqlConnection connection = new SqlConnection("Data Source=.\\SQLEXPRESS;Initial Catalog=TPCDemoDB;Integrated Security=True;Pooling=False;MultipleActiveResultSets=True;"))
            {
                connection.Open();

                using (SqlCommand command = new SqlCommand("select count(*) from DomainEvents", connection))
                {
                    // count(*) comes back as an int, so the cast holds.
                    count = (int)command.ExecuteScalar();
                }

                connection.Close();
            }

            return count;
        }

        public static int ReadMessageCount()
        {
            int count = 0;
            using (MessageQueue mq = new MessageQueue(@".\private$\TPCDemoQueue", false, false, QueueAccessMode.SendAndReceive))
            {
                // GetAllMessages copies the queue contents without receiving them, so counting
                // leaves the queue unchanged.
                count = mq.GetAllMessages().Length;
            }
            return count;
        }
    }
}

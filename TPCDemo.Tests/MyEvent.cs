using Apworks.Events;

namespace TPCDemo.Tests
{
    /// <summary>
    /// My event.
    /// </summary>
    [System.Serializable]
    public class MyEvent : DomainEvent
    {
        private string firstName, lastName;

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>The first name.</value>
        public string FirstName
        {
            get { return firstName; }
            set { firstName = value; }
        }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>The last name.</value>
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }

        /// <summary>
        /// Creates an instance of this object for test purpose only.
        /// </summary>
        /// <returns>My user created event for test purpose.</returns>
        public static MyEvent CreateForTest()
        {
            // Fixed Id and aggregate values are safe because each test deletes all rows before it
            // runs; only one event is written per test.
            return new MyEvent
            {
                AggregateRootId = 1,
                AggregateRootType = typeof(MyEvent).AssemblyQualifiedName,
                Branch = 1,
                FirstName = "Alex",
                LastName = "Sample",
                Id = 1,
                Timestamp = System.DateTime.Now,
                Version = 1                                
            };
        }
    }
}

using System;
using System.Configuration;

namespace Apworks
{
    /// <summary>
    /// Resolves services from the appSettings: the key of the service type's full name names the
    /// implementation type, and the key of that type's full name gives its constructor argument.
    /// </summary>
    public sealed class ObjectContainer
    {
        private static readonly ObjectContainer instance = new ObjectContainer();

        public static ObjectContainer Instance
        {
            get { return instance; }
        }

        public T GetService<T>()
        {
            Type type = Type.GetType(ConfigurationManager.AppSettings[typeof(T).FullName], true);
            return (T)Activator.CreateInstance(type, ConfigurationManager.AppSettings[type.FullName]);
        }
    }
}

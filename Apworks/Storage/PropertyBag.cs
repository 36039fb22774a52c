using System.Collections.Generic;
using System.Reflection;

namespace Apworks.Storage
{
    /// <summary>
    /// The values of an object's public properties, by name.
    /// </summary>
    public class PropertyBag : Dictionary<string, object>
    {
        public PropertyBag(object target)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties())
                Add(property.Name, property.GetValue(target, null));
        }
    }
}

// Stand-in for Delta<T> of Microsoft.AspNet.WebApi.OData, which no registry serves: a PATCH body that sets only the properties sent.
using System.Collections.Generic;
using System.Dynamic;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace System.Web.Http.OData
{
    /// <summary>
    /// Only Patch is offered here; the library's Delta&lt;T&gt; also has Put,
    /// GetChangedPropertyNames and TryGetPropertyValue.
    /// </summary>
    public class Delta<T> : DynamicObject where T : class
    {
        private readonly Dictionary<PropertyInfo, object> changes = new Dictionary<PropertyInfo, object>();

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            PropertyInfo property = typeof(T).GetProperty(binder.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null)
            {
                changes[property] = value == null ? null : JToken.FromObject(value).ToObject(property.PropertyType);
            }
            return property != null;
        }

        public void Patch(T original)
        {
            foreach (KeyValuePair<PropertyInfo, object> change in changes)
            {
                change.Key.SetValue(original, change.Value);
            }
        }
    }
}

// Stand-in for System.DirectoryServices.PropertyCollection and PropertyValueCollection: the
// attributes of one entry by name, in any case, each with its values.
using System.Collections;

namespace System.DirectoryServices
{
    public class PropertyCollection
    {
        private Hashtable values = new Hashtable(StringComparer.OrdinalIgnoreCase);

        public PropertyValueCollection this[string propertyName]
        {
            get
            {
                if (!values.ContainsKey(propertyName))
                    values[propertyName] = new PropertyValueCollection();
                return (PropertyValueCollection)values[propertyName];
            }
        }
    }

    public class PropertyValueCollection : IEnumerable
    {
        private ArrayList values = new ArrayList();

        public object this[int index]
        {
            get { return values[index]; }
        }

        // As in the .NET Framework: null without values, the value itself for one, an array for more.
        public object Value
        {
            get
            {
                if (values.Count == 0)
                    return null;
                return values.Count == 1 ? values[0] : values.ToArray();
            }
        }

        internal void Add(object value)
        {
            values.Add(value);
        }

        internal void AddRange(ICollection range)
        {
            values.AddRange(range);
        }

        public IEnumerator GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }
}

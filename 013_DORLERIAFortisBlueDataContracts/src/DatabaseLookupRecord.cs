/*
 * Holds one lookup row as an array of DatabaseLookupField objects. The array stays null until set,
 * and nothing here checks field names for duplicates.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "DatabaseLookupRecord")]
    public class DatabaseLookupRecord
    {
        DatabaseLookupField[] fields;

        [DataMember]
        public DatabaseLookupField[] Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        public DatabaseLookupRecord()
        {
        }
    }
}

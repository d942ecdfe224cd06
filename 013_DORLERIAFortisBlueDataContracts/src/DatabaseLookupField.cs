/*
 * Holds a single named string value with a Guid. DatabaseLookupRecord groups an array of these
 * into one record. Value stays a string, so callers convert it themselves.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "DatabaseLookupField")]
    public class DatabaseLookupField
    {
        string name;
        Guid id;
        string value;


        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string Value
        {
            get { return value; }
            // this.value names the field, because the setter's implicit value parameter hides it.
            set { this.value = value; }
        }

        public DatabaseLookupField()
        { }
    }
}

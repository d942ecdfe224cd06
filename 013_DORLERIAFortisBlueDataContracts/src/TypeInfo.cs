/*
 * Summarizes a type with the Base members plus full-text and versioned flags, and can carry its
 * fields and field groups as Server.DataContracts objects.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class TypeInfo : Base
    {
        private bool fulltext;
        private bool versioned;
        private DORLERIA.FortisBlue.Server.DataContracts.Field[] fields;
        private DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[] fieldgroups;

        public TypeInfo() { }

        /// <summary>
        /// Copies the Base values and both flags, turning dates into text with ToString. It leaves
        /// Fields and FieldGroups null, so a caller has to set them separately.
        /// </summary>
        public TypeInfo(DORLERIA.FortisBlue.Server.DataContracts.TypeInfo ti)
        {
            this.ID = ti.ID;
            this.DateCreated = ti.DateCreated.ToString();
            this.DateModified = ti.DateModified.ToString();
            this.Description = ti.Description;
            this.Name = ti.Name;
            this.Timestamp = ti.Timestamp;
            // The flags are written to the fields directly. Their properties just store and return
            // them, so the result is the same.
            this.fulltext = ti.Fulltext;
            this.versioned = ti.Versioned;
        }

        [DataMember]
        public bool Fulltext
        {
            get { return fulltext; }
            set { fulltext = value; }
        }

        [DataMember]
        public bool Versioned
        {
            get { return versioned; }
            set { versioned = value; }
        }

        [DataMember]
        public DORLERIA.FortisBlue.Server.DataContracts.Field[] Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        [DataMember]
        public DORLERIA.FortisBlue.Server.DataContracts.FieldGroup[] FieldGroups
        {
            get { return fieldgroups; }
            set { fieldgroups = value; }
        }
    }
}

/*
 * Extends ObjectBase with a type's full-text flag, its system fields, and its field and field
 * group lists. The last two are held as Server.DataContracts objects instead of being converted.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class Type : ObjectBase
    {
        /// <summary>
        /// There is no constructor beyond the implicit one, so the arrays stay null and the flag
        /// stays false until they are set.
        /// </summary>
        private bool hasFullTextSystemField;
        private SystemField[] systemFields;
        /// <summary>
        /// Fields and FieldGroups expose the server objects themselves.
        /// </summary>
        private Server.DataContracts.Field[] fields;
        private Server.DataContracts.FieldGroup[] fieldGroups;

        [DataMember]
        public bool HasFullTextSystemField
        {
            get { return hasFullTextSystemField; }
            set { hasFullTextSystemField = value; }
        }

        [DataMember]
        public SystemField[] SystemFields
        {
            get { return systemFields; }
            set { systemFields = value; }
        }

        [DataMember]
        public Server.DataContracts.Field[] Fields
        {
            get { return fields; }
            set { fields = value; }
        }

        [DataMember]
        public Server.DataContracts.FieldGroup[] FieldGroups
        {
            get { return fieldGroups; }
            set { fieldGroups = value; }
        }
    }
}

/*
 * Describes one SharePoint field with its Guid, Title, Value and Type. Value and Type are plain
 * strings, so every field type's value is carried as text and left to the caller to interpret.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "SharePointField")]
    public class SharePointField
    {
        Guid id;
        string title;
        string value;
        string type;

        public SharePointField()
        {
        }

        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        [DataMember]
        public string Value
        {
            get { return value; }
            // this.value names the field, because the setter's implicit value parameter hides it.
            set { this.value = value; }
        }

        [DataMember]
        public string Type
        {
            get { return type; }
            set { type =  value; }
        }
    }
}

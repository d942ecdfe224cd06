/*
 * Pairs one SharePoint field with one field on the other side of a SharePointContentTypeMapping.
 * Each side has a Guid and a display name, and only the SharePoint side records a field type, as a
 * string. A content type mapping holds an array of these pairs; nothing here checks that a field
 * appears in only one pair.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "SharePointFieldMapping")]
    public class SharePointFieldMapping
    {
        Guid spFieldID;
        Guid fbFieldID;
        string spFieldName;
        string fbFieldName;
        string spFieldType;

        [DataMember]
        public Guid SharePointFieldID
        {
            get { return spFieldID; }
            set { spFieldID = value; }
        }

        [DataMember]
        public Guid FortisBlueFieldID
        {
            get { return fbFieldID; }
            set { fbFieldID = value; }
        }

        [DataMember]
        public string SharePointFieldName
        {
            get { return spFieldName; }
            set { spFieldName = value; }
        }

        [DataMember]
        public string FortisBlueFieldName
        {
            get { return fbFieldName; }
            set { fbFieldName = value; }
        }

        [DataMember]
        public string SharePointFieldType
        {
            get { return spFieldType; }
            set { spFieldType = value; }
        }
        public SharePointFieldMapping()
        {
        }
    }
}

/*
 * Describes one SharePoint content type by its string Id and Name, with its fields as an array of
 * SharePointField objects. Id is a string, not a Guid, matching
 * SharePointContentTypeMapping.SharePointContentTypeID.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "SharePointContentType")]
    public class SharePointContentType
    {
        string id;
        string name;
        SharePointField[] fields;

        public SharePointContentType()
        {

        }

        [DataMember]
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public SharePointField[] Fields
        {
            get { return fields; }
            set { fields = value; }
        }
    }
}

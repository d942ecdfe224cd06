/*
 * Links one SharePoint content type to the type given by the Guid in FortisBlueTypeID. The content
 * type is identified by the Guid of its SharePoint site and by its string ID. Display names for
 * both sides travel with the IDs. FieldMappings pairs the individual fields of the two types
 * through SharePointFieldMapping entries. The mapping has its own Guid in ID, separate from the
 * identifiers of both sides. All members start null or at their defaults, and nothing here checks
 * that the names agree with the IDs.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "SharePointContentTypeMapping")]
    public class SharePointContentTypeMapping
    {
        Guid id;
        Guid spSiteID;
        string contentTypeID;
        Guid fbTypeID;
        string contentTypeName;
        string fbTypeName;
        SharePointFieldMapping[] fieldMappings;

        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }
        
        [DataMember]
        public Guid SharePointSiteID
        {
            get { return spSiteID; }
            set { spSiteID = value; }
        }

        [DataMember]
        public string SharePointContentTypeID
        {
            get { return contentTypeID; }
            set { contentTypeID = value; }
        }

        [DataMember]
        public Guid FortisBlueTypeID
        {
            get { return fbTypeID; }
            set { fbTypeID = value; }
        }

        [DataMember]
        public string SharePointContentTypeName
        {
            get { return contentTypeName; }
            set { contentTypeName = value; }
        }

        [DataMember]
        public string FortisBlueTypeName
        {
            get { return fbTypeName; }
            set { fbTypeName = value; }
        }

        [DataMember]
        public SharePointFieldMapping[] FieldMappings
        {
            get { return fieldMappings; }
            set { fieldMappings = value; }
        }

        public SharePointContentTypeMapping()
        {
        }
    }
}

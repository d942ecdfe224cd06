/*
 * Represents a SharePoint folder node: its Guid, its name, the Guid of the web that contains it,
 * and its child folders as an array of the same type. Each level is serialized inside its parent,
 * so message depth grows with folder depth.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "SharePointFolder")]
    public class SharePointFolder
    {
        string name;
        Guid id;
        Guid parentWebId;
        SharePointFolder[] sharePointFolders;

        [DataMember]
        public Guid ID
        {
            get { return id; }
            set { id = value; }
        }

        [DataMember]
        public Guid ParentWebID
        {
            get { return parentWebId; }
            set { parentWebId = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public SharePointFolder[] SharePointFolders
        {
            get { return sharePointFolders; }
            set { sharePointFolders = value; }
        }


        public SharePointFolder()
        {
        }


    }
}

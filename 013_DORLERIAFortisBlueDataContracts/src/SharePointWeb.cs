/*
 * Represents one SharePoint web, identified by Guid and name, and holds its top-level folders.
 * Each SharePointFolder can hold further folders, so a web carries its whole folder tree, and a
 * SharePointRepository carries its webs.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "SharePointWeb")]
    public class SharePointWeb
    {
        string name;
        Guid id;
        SharePointFolder[] sharePointFolders;

        [DataMember]
        public Guid ID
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
        public SharePointFolder[] SharePointFolders
        {
            get { return sharePointFolders; }
            set { sharePointFolders = value; }
        }


        public SharePointWeb()
        {
        }


    }
}

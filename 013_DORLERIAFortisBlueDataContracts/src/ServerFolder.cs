/*
 * Describes one folder and, recursively, its subfolders and files, so a whole directory tree can
 * be serialized as nested ServerFolder and ServerFile arrays.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;


namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Contains information returned from a Server Folder Get List response.
    /// </summary>
    [DataContract]
    public class ServerFolder
    {
        /// <summary>
        /// Set separately from FullPath, and nothing in the class derives one from the other.
        /// </summary>
        string _root;
        [DataMember]
        public string Root
        {
            get { return _root; }
            set { _root = value; }
        }

        string _fullPath;

        [DataMember]
        public string FullPath
        {
            get { return _fullPath; }
            set { _fullPath = value; }
        }

        string _name;

        [DataMember]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        Guid _id;

        [DataMember]
        public Guid ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Backs the Files property declared further down, because the fields sit apart from the
        /// properties that read them.
        /// </summary>
        ServerFile[] _files;

        [DataMember]
        public ServerFolder[] Folders
        {
            get { return _folders; }
            set { _folders = value; }
        }



        /// <summary>
        /// Backs Folders, so each ServerFolder can hold child ServerFolder instances to any depth.
        /// </summary>
        ServerFolder[] _folders;

        [DataMember]
        public ServerFile[] Files
        {
            get { return _files; }
            set { _files = value; }
        }
    }
}

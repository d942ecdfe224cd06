/*
 * Describes one file with a full path, a name and a Guid. The class has no base type and only an
 * empty constructor.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class ServerFile
    {

        public ServerFile()
        {

        }

        /// <summary>
        /// Nothing here ties Name to the last segment of FullPath, so callers set both.
        /// </summary>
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
    }
}

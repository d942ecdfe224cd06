/*
 * Client-side contract for a SharePoint repository. It holds identity and description, addresses,
 * version, shared folder, administrator credentials, server ID and port, timestamps, and the webs
 * and types that belong to the repository. The copy constructor converts a
 * Server.DataContracts.SharePointRepository field by field, turns its dates into strings, and
 * copies neither SharePointWebs nor TypeInfos, which stay null until set separately. Every member,
 * SPAdminPassword included, is a [DataMember] and is written whenever an instance is serialized.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "SharePointRepository")]
    public class SharePointRepository
    {
        Guid spid;
        string name;
        string description;
        string spAddress;
        string spIntegrationEPAddress;
        string spVersion;
        string spSharedFolder;
        /// <summary>
        /// Dates are held as text, not DateTime, so any parsing or comparison is left to whoever
        /// reads them.
        /// </summary>
        string dateCreated;        
        string dateModified;        
        string spAdminName;
        string spAdminPassword;
        byte[] timeStamp;        
        SharePointWeb[] sharePointWebs;
        TypeInfo[] typeInfos;
        Guid spServerId;
        /// <summary>
        /// The port number is stored as a string; no numeric check is made here.
        /// </summary>
        string spServerPortNumber;
        
        public SharePointRepository()
        {
        }

        /// <summary>
        /// A null argument returns at once. That leaves strings and arrays null and Guids at their
        /// default value, the same as the parameterless constructor.
        /// </summary>
        public SharePointRepository(Server.DataContracts.SharePointRepository sharePointRepository)
        {
            if (sharePointRepository == null)
                return;

            spid = sharePointRepository.SPID;
            name = sharePointRepository.Name;
            description = sharePointRepository.Description;
            spAddress = sharePointRepository.SPAddress;
            spIntegrationEPAddress = sharePointRepository.SPIntegrationEPAddress;
            spVersion = sharePointRepository.SPVersion;
            spSharedFolder = sharePointRepository.SPSharedFolder;
            // ToString uses the source value's own formatting. For a DateTime that is the current
            // culture's general format, so the text differs between machines with different
            // culture settings, for example month-first versus day-first.
            dateCreated = sharePointRepository.DateCreated.ToString();
            dateModified = sharePointRepository.DateModified.ToString();
            // Takes the array reference the source returns, without cloning it here.
            timeStamp = sharePointRepository.TimeStamp;
            spServerId = sharePointRepository.SPServerID;
            spServerPortNumber = sharePointRepository.SPServerPortNumber;
            spAdminName = sharePointRepository.SPAdminName;
            spAdminPassword = sharePointRepository.SPAdminPassword;
        }
                
        [DataMember]
        public Guid SPID
        {
            get { return spid; }
            set { spid = value; }
        }

        [DataMember]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [DataMember]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [DataMember]
        public string SPAddress
        {
            get { return spAddress; }
            set { spAddress = value; }
        }

        [DataMember]
        public string SPIntegrationEPAddress
        {
            get { return spIntegrationEPAddress; }
            set { spIntegrationEPAddress = value; }
        }

        [DataMember]
        public string SPAdminName
        {
            get { return spAdminName; }
            set { spAdminName = value; }
        }

        [DataMember]
        public string SPAdminPassword
        {
            get { return spAdminPassword; }
            set { spAdminPassword = value; }
        }

        [DataMember]
        public string SPVersion
        {
            get { return spVersion; }
            set { spVersion = value; }
        }

        [DataMember]
        public string SPSharedFolder
        {
            get { return spSharedFolder; }
            set { spSharedFolder = value; }
        }

        [DataMember]
        public byte[] TimeStamp
        {
            get { return timeStamp; }
            set { timeStamp = value; } 
        }

        [DataMember]
        public string DateCreated
        {
            get { return dateCreated; }
            set { dateCreated = value; }
        }

        [DataMember]
        public string DateModified
        {
            get { return dateModified; }
            set { dateModified = value; }
        }

        /// <summary>
        /// The copy constructor does not fill this; callers assign it themselves.
        /// </summary>
        [DataMember]
        public SharePointWeb[] SharePointWebs
        {
            get { return sharePointWebs; }
            set { sharePointWebs = value; }
        }

        [DataMember]
        public TypeInfo[] TypeInfos
        {
            get { return typeInfos; }
            set { typeInfos = value; }
        }

        [DataMember]
        public Guid SPServerID
        {
            get { return spServerId; }
            set { spServerId = value; }
        }

        [DataMember]
        public string SPServerPortNumber
        {
            get { return spServerPortNumber; }
            set { spServerPortNumber = value; }
        }
    }
}

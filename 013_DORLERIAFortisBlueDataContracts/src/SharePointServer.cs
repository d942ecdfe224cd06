/*
 * Client-side contract for a SharePoint server record. It holds a Guid, name, description, a
 * numeric MachineID, an Authorized flag, a binary timestamp, and creation and modification dates
 * stored as strings. The copy constructor converts from Server.DataContracts.SharePointServer and
 * returns early on null, which leaves a default object.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "SharePointServer")]
    public class SharePointServer
    {
        Guid serverid;
        string name;
        string description;        
        string dateCreated;
        string dateModified;
        byte[] timeStamp;
        bool authorized;
        int machineID;

        public SharePointServer()
        {
        }

        /// <summary>
        /// Copies every field from the source. The Guid comes from the source's ID property into
        /// serverid, which this class's ID property exposes.
        /// </summary>
        public SharePointServer(Server.DataContracts.SharePointServer sharePointserver)
        {
            if (sharePointserver == null)
                return;

            serverid = sharePointserver.ID;
            name = sharePointserver.Name;
            description = sharePointserver.Description;
            // Dates become text through ToString, with the same culture-dependent format as in
            // SharePointRepository. Machines with different culture settings can therefore produce
            // dates in a different order of day and month.
            dateCreated = sharePointserver.DateCreated.ToString();
            dateModified = sharePointserver.DateModified.ToString();
            timeStamp = sharePointserver.TimeStamp;
            authorized = sharePointserver.Authorized;
            machineID = sharePointserver.MachineID;
        }

        [DataMember]
        public Guid ID
        {
            get { return serverid; }
            set { serverid = value; }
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
        public int MachineID
        {
            get { return machineID; }
            set { machineID = value; }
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

        [DataMember]
        public bool Authorized
        {
            get { return authorized; }
            set { authorized = value; }
        }
    }
}

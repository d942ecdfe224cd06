/*
 * Data contract that holds one user mapping: SPUserName, FBUserName and FBPassword, as plain
 * strings with no checks. The DataMember attributes set no Name, so the JSON carries the member
 * FBPassword. That is the exact key matched by FaultingProvider's log masking.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{

    [DataContract()]
    public class FBSPUserMap
    {
        private string spUserName;
        private string fbUserName;
        private string fbPassword;

        [DataMember()]
        public string SPUserName
        {
            get { return spUserName; }
            set { spUserName = value; }
        }

        [DataMember()]
        public string FBUserName
        {
            get { return fbUserName; }
            set { fbUserName = value; }
        }


        [DataMember()]
        public string FBPassword
        {
            get { return fbPassword; }
            set { fbPassword = value; }
        }
    }
}

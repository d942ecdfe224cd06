/*
 * Request data contract that sends an array of FBSPUserMap entries in UserMaps. Only a
 * parameterless constructor exists, so the array is filled by the caller or by deserialization.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;

namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract()]
    public class FBSPSharePointMapUsersRequest : RequestBase
    {
        private FBSPUserMap[] userMaps;

        [DataMember()]
        public FBSPUserMap[] UserMaps
        {
            get { return userMaps; }
            set { userMaps = value; }
        }

        public FBSPSharePointMapUsersRequest()
            : base()
        { }
    }
}

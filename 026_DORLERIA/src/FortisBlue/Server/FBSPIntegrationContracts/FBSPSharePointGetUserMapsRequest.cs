/*
 * Request data contract with no members of its own. It has only a parameterless constructor, which
 * passes to RequestBase.
 */
using System.Runtime.Serialization;
using DORLERIA.FortisBlue.Util;


namespace DORLERIA.FortisBlue.Server.FBSPIntegrationContracts
{
    [DataContract]
    public class FBSPSharePointGetUserMapsRequest : RequestBase
    {
        public FBSPSharePointGetUserMapsRequest()
            : base()
        { }
    }
}

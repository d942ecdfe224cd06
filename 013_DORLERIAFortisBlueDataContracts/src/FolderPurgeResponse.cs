/*
 * Response contract that carries nothing beyond RespondBase; its constructors forward an optional
 * UserInfo and ResultInfo to the base class.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>Class that defines the FolderPurgeResponse object.</summary>
    [DataContract]
    public class FolderPurgeResponse : RespondBase
    {
        public FolderPurgeResponse() { }
        public FolderPurgeResponse(UserInfo userInfo) : base(userInfo) { }
        public FolderPurgeResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }
    }
}

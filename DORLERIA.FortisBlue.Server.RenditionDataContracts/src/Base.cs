using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.RenditionDataContracts
{
    /// <summary>
    /// The caller's identity carried by every request and response; the service blanks the
    /// password on its fault paths.
    /// </summary>
    [DataContract]
    public class UserInfo
    {
        [DataMember]
        public string Password { get; set; }
    }

    /// <summary>
    /// Outcome of a call: code "0" is success, any other code a fault from the fault provider.
    /// </summary>
    [DataContract]
    public class ResultInfo
    {
        [DataMember]
        public string ResultCode { get; set; }

        [DataMember]
        public string ResultMessage { get; set; }

        [DataMember]
        public string ResultDetail { get; set; }
    }

    [DataContract]
    public class RequestResponseBase
    {
        /// <summary>
        /// Starts with an empty UserInfo, so a request sent without one still has it at the server.
        /// </summary>
        public RequestResponseBase()
        {
            UserInfo = new UserInfo();
        }

        public RequestResponseBase(UserInfo userInfo)
        {
            UserInfo = userInfo;
        }

        [DataMember]
        public UserInfo UserInfo { get; set; }
    }

    [DataContract]
    public class RequestBase : RequestResponseBase
    {
    }

    [DataContract]
    public class ResponseBase : RequestResponseBase
    {
        /// <summary>
        /// A response made by the service's success path carries result code "0".
        /// </summary>
        public ResponseBase()
        {
            ResultInfo = new ResultInfo();
            ResultInfo.ResultCode = "0";
        }

        /// <summary>
        /// Used by the fault paths to attach the result that the fault provider made.
        /// </summary>
        public ResponseBase(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo)
        {
            ResultInfo = resultInfo;
        }

        [DataMember]
        public ResultInfo ResultInfo { get; set; }
    }
}

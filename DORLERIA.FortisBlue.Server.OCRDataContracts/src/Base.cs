using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.OCRDataContracts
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
    public class RequestResposeBase
    {
        /// <summary>
        /// Starts with an empty UserInfo, so a request sent without one still has it at the server.
        /// </summary>
        public RequestResposeBase()
        {
            UserInfo = new UserInfo();
        }

        public RequestResposeBase(UserInfo userInfo)
        {
            UserInfo = userInfo;
        }

        [DataMember]
        public UserInfo UserInfo { get; set; }
    }

    [DataContract]
    public class RequestBase : RequestResposeBase
    {
    }

    [DataContract]
    public class ResposeBase : RequestResposeBase
    {
        /// <summary>
        /// A response made by the service's success path carries result code "0".
        /// </summary>
        public ResposeBase()
        {
            ResultInfo = new ResultInfo();
            ResultInfo.ResultCode = "0";
        }

        /// <summary>
        /// Used by the fault paths to attach the result that the fault provider made.
        /// </summary>
        public ResposeBase(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo)
        {
            ResultInfo = resultInfo;
        }

        [DataMember]
        public ResultInfo ResultInfo { get; set; }
    }
}

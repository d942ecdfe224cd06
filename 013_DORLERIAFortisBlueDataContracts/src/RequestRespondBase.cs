/*
 * Base contracts for service messages. RequestRespondBase carries the caller's UserInfo,
 * RequestBase is the root for requests, and RespondBase adds a ResultInfo for responses. Each
 * constructor that takes a UserInfo hands it up to RequestRespondBase. All three are data
 * contracts, so a derived message serializes the base's UserInfo first and then its own members.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name = "RequestRespondBase")]
    public class RequestRespondBase
    {
        UserInfo _userInfo;
        public RequestRespondBase()
        { }
        public RequestRespondBase(UserInfo userInfo)
        {
            _userInfo = userInfo;
        }
        [DataMember]
        public UserInfo UserInfo
        {
            get
            {
                return _userInfo;
            }
            set
            {
                _userInfo = value;
            }
        }
    }

    [DataContract(Name = "RequestBase")]
    public class RequestBase : RequestRespondBase
    {
        public RequestBase()
        { }
        public RequestBase(UserInfo userInfo) : base(userInfo){}
    }

    [DataContract(Name = "RespondBase")]
    public class RespondBase : RequestRespondBase
    {
        public RespondBase()
        { }
        public RespondBase(UserInfo userInfo)
            :base(userInfo)
        { }
        /// <summary>
        /// Sets both parts at once; the other RespondBase constructors leave ResultInfo null.
        /// </summary>
        public RespondBase(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo)
        {
            _resultInfo = resultInfo;
        }

        ResultInfo _resultInfo;
        [DataMember]
        public ResultInfo ResultInfo
        {
            get
            {
                return _resultInfo;
            }
            set
            {
                _resultInfo = value;
            }
        }
    }
}

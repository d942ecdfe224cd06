/*
 * Caller identity carried by RequestRespondBase. It holds product and session IDs, IP address,
 * user name, password, authentication token, an integer Expiration and a user Guid. All eight
 * members are [DataMember] properties with plain backing fields. Each of them, Password included,
 * is written whenever the object is serialized.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract(Name="UserInfo")]
    public class UserInfo
    {
        string _productid;
        string _sessionid;
        string _ipAddress;
        string _userName;
        string _password;
        string _authenticationToken;
        /// <summary>
        /// Sets only the user name, password and token. ProductID, SessionID, IPAddress, Expiration
        /// and UserID keep their defaults (null, 0 and the default Guid) until assigned.
        /// </summary>
        public UserInfo(string username, string password, string authenticationtoken)
        {
            _userName = username;
            _password = password;
            _authenticationToken = authenticationtoken;
        }
        public UserInfo()
        { }
        [DataMember]
        public string ProductID
        {
            get
            {
                return _productid;
            }
            set
            {
                _productid = value;
            }
        }
        [DataMember]
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                _userName = value;
            }
        }
        [DataMember]
        public string SessionID
        {
            get
            {
                return _sessionid;
            }
            set
            {
                _sessionid = value;
            }
        }
        [DataMember]
        public string IPAddress
        {
            get
            {
                return _ipAddress;
            }
            set
            {
                _ipAddress = value;
            }
        }
        [DataMember]
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
            }
        }
        [DataMember]
        public string AuthenticationToken
        {
            get
            {
                return _authenticationToken;
            }
            set
            {
                _authenticationToken = value;
            }
        }
        /// <summary>
        /// Plain int with no unit or range enforced here; it is 0 until assigned.
        /// </summary>
        int _expiration;
        [DataMember]
        public int Expiration
        {
            get
            {
                return _expiration;
            }
            set
            {
                _expiration = value;
            }
        }

        /// <summary>
        /// An ordinary field declared between properties. Its position has no effect on
        /// serialization order, which goes alphabetically by member name.
        /// </summary>
        Guid _userid;
        [DataMember]
        public Guid UserID
        {
            get
            {
                return _userid;
            }
            set
            {
                _userid = value;
            }
        }
    }
}

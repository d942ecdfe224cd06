/*
 * Returns a database's Guid to the caller, and its constructors only pass user and result details
 * to RespondBase.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts 
{
    /// <summary>
    /// Data contract for the database id given for a friendly name response.
    /// </summary>
    [DataContract]
    public class DatabaseIdFromFriendlyNameResponse: RespondBase
    {
        public DatabaseIdFromFriendlyNameResponse():base()
        {
        }
        public DatabaseIdFromFriendlyNameResponse(UserInfo userInfo) : base(userInfo)
        {
        }
        public DatabaseIdFromFriendlyNameResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
        {
        }


        /// <summary>
        /// The only member this class serializes itself, through DatabaseID, and it stays
        /// Guid.Empty when the response is built without setting it.
        /// </summary>
        Guid dbid;
        [DataMember]
        public Guid DatabaseID
        {
            get { return dbid; }
            set { dbid = value; }
        }



    }
}

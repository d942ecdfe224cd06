/*
 * Returns an array of CheckedOutData entries under the member name CheckedOutDocuments. The field
 * name documents is not part of the contract because DataMember sits on the property.
 */
using System.Runtime.Serialization;
using DORLERIA.Fortis;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>
    /// Data contract for the document Get Users Checked Out Documents response.
    /// </summary>
    [DataContract]
    public class DocumentGetUsersCheckedOutDocumentsResponse: RespondBase
    {
        public DocumentGetUsersCheckedOutDocumentsResponse():base()
        {
        }
        public DocumentGetUsersCheckedOutDocumentsResponse(UserInfo userInfo) : base(userInfo)
        {
        }
        public DocumentGetUsersCheckedOutDocumentsResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo)
        {
        }


        /// <summary>
        /// Null until whoever builds the response assigns it.
        /// </summary>
        CheckedOutData[] documents;
        [DataMember]
        public CheckedOutData[] CheckedOutDocuments
        {
            get { return documents; }
            set { documents = value; }
        }



    }
}

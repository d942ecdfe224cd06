/*
 * Result type for duplicating a document; it adds no members, so the outcome travels only in what
 * RespondBase holds, set through the user-info and result-info constructors.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    //Document Duplicate
    [DataContract]
    public class DocumentDuplicateResponse : RespondBase
    {
        public DocumentDuplicateResponse()
        {
        }

        public DocumentDuplicateResponse(UserInfo userInfo)
            : base(userInfo)
        {
        }

        public DocumentDuplicateResponse(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

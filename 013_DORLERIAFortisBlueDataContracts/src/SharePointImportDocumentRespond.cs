/*
 * Response with no members of its own. Whatever it returns is held by the response base, which is
 * set through the forwarding constructors.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class SharePointImportDocumentRespond : RespondBase
    {
        public SharePointImportDocumentRespond()
        {
        }
        public SharePointImportDocumentRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public SharePointImportDocumentRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

/*
 * Response for a data get that adds nothing to RenderRespond. Its payload is the inherited
 * DocumentResults member, and its constructors only forward to the base.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
    [DataContract]
    public class DataGetRespond : RenderRespond
    {
        public DataGetRespond()
        {
        }
        public DataGetRespond(UserInfo userInfo)
            : base(userInfo)
        {
        }
        public DataGetRespond(UserInfo userInfo, ResultInfo resultInfo)
            : base(userInfo, resultInfo)
        {
        }
    }
}

/*
 * Response that adds nothing to RenderRespond. Its only payload is the inherited DocumentResults
 * member, and each constructor forwards its arguments to the base.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class DocumentGetPropertiesRespond : RenderRespond
  {
    public DocumentGetPropertiesRespond()
    {
    }
    public DocumentGetPropertiesRespond(UserInfo userInfo)
      : base(userInfo)
    {
    }
    public DocumentGetPropertiesRespond(UserInfo userInfo, ResultInfo resultInfo)
      : base(userInfo, resultInfo)
    {
    }
  }
}

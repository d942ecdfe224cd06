/*
 * Response that adds nothing to RenderRespond. Its payload is the inherited DocumentResults
 * member, and its constructors forward to the base.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class RenderPagesAndDataGetRespond : RenderRespond
  {
    public RenderPagesAndDataGetRespond()
    {
    }
    public RenderPagesAndDataGetRespond(UserInfo userInfo)
      : base(userInfo)
    {
    }
    public RenderPagesAndDataGetRespond(UserInfo userInfo, ResultInfo resultInfo)
      : base(userInfo, resultInfo)
    {
    }
  }
}

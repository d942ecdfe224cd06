/*
 * Adds one FileUrl string to RenderPagesRequest. FBSPWebPartRenderPagesRequest has the same member
 * plus SPSiteID.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class SharepointRenderPagesRequest : RenderPagesRequest
  {
    private string fileUrl;

    [DataMember]
    public string FileUrl
    {
      get { return fileUrl; }
      set { fileUrl = value; }
    }
  }
}

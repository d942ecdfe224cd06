/*
 * Extends RenderPagesRequest with a file URL and a site ID, both plain strings. The message
 * therefore carries the page range and GUIDs of its base classes plus these two values.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class FBSPWebPartRenderPagesRequest : RenderPagesRequest
  {
    private string fileUrl;
    private string spSiteID;

    [DataMember]
    public string FileUrl
    {
      get { return fileUrl; }
      set { fileUrl = value; }
    }
    [DataMember]
    public string SPSiteID
    {
      get { return spSiteID; }
      set { spSiteID = value; }
    }
  }
}

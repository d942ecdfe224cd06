/*
 * Request contract that extends RenderRequest with a page range, a query GUID, an HHPath string,
 * an FTSearchText string and a ForceRotationUpdate flag. FBSPWebPartRenderPagesRequest and
 * SharepointRenderPagesRequest build on it.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class RenderPagesRequest : RenderRequest
  {
    private int startPage;
    private int endPage;
    private Guid queryID;
    private string hhPath;
    private string ftSearchText;
    private bool forceRotationUpdate;

    [DataMember]
    public int StartPage
    {
      get { return startPage; }
      set { startPage = value; }
    }
    /// <summary>
    /// This member is declared between StartPage and EndPage, but without Order the serializer
    /// sorts members by name, so its position in the source does not affect the message.
    /// </summary>
    [DataMember]
    public bool ForceRotationUpdate
    {
      get { return forceRotationUpdate; }
      set { forceRotationUpdate = value; }
    }

    [DataMember]
    public int EndPage
    {
      get { return endPage; }
      set { endPage = value; }
    }
    [DataMember]
    public Guid QueryID
    {
      get { return queryID; }
      set { queryID = value; }
    }
    [DataMember]
    public string HHPath
    {
      get { return hhPath; }
      set { hhPath = value; }
    }

    [DataMember]
    public string FTSearchText
    {
      get { return ftSearchText; }
      set { ftSearchText = value; }
    }
  }
}

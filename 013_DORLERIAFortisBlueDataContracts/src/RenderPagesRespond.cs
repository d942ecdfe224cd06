/*
 * Response to a page render that returns RenderRespond's DocumentResults. It also declares
 * QueryID, HHPath and FTSearchText with the same names and types as on RenderPagesRequest, so a
 * reply can carry those three values.
 */
using System;
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class RenderPagesRespond : RenderRespond
  {
    private Guid queryID;
    private string hhPath;
    private string ftSearchText;

    public RenderPagesRespond()
    {
    }
    public RenderPagesRespond(UserInfo userInfo)
      : base(userInfo)
    {
    }
    public RenderPagesRespond(UserInfo userInfo, ResultInfo resultInfo)
      : base(userInfo, resultInfo)
    {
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

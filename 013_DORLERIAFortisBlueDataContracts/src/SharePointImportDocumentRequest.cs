/*
 * Request contract to import documents. It carries an ImportInfo, an array of file URLs, a site ID
 * string, a content type ID string and an array of SharePointField values.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class SharePointImportDocumentRequest : RequestBase
  {
    private ImportInfo import;
    /// <summary>
    /// FileUrl is an array here but a single string on the render-pages requests that use the same
    /// member name.
    /// </summary>
    private string[] fileUrl;
    private string spSiteID;
    private string spContentTypeId;
    private SharePointField[] fields;

    [DataMember]
    public SharePointField[] Fields
    {
      get { return fields; }
      set { fields = value; }
    }

    [DataMember]
    public string[] FileUrl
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
    [DataMember]
    public ImportInfo Import
    {
      get { return import; }
      set { import = value; }
    }
    [DataMember]
    public string SpContentTypeId
    {
      get { return spContentTypeId; }
      set { spContentTypeId = value; }
    }
  }
}

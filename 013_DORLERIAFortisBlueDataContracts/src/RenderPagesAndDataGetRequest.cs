/*
 * Adds a StartPage and EndPage pair to RenderRequest's database and document GUIDs. Both are ints,
 * 0 when omitted, with no check on their order.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class RenderPagesAndDataGetRequest : RenderRequest
  {
    private int startPage;
    private int endPage;

    [DataMember]
    public int StartPage
    {
      get { return startPage; }
      set { startPage = value; }
    }

    [DataMember]
    public int EndPage
    {
      get { return endPage; }
      set { endPage = value; }
    }
  }
}

/*
 * Adds no members, so it has the same wire fields as RenderPagesAndDataGetRequest, under its own
 * contract name.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
  [DataContract]
  public class AnnotationsGetRequest : RenderPagesAndDataGetRequest
  {
  }
}

/*
 * Adds nothing, so it has the same DatabaseID and DocumentID members as
 * DocumentGetPropertiesRequest.
 */
using System.ServiceModel;
using System.Runtime.Serialization;
namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract]
	public class TestDocumentExistsRequest : DocumentGetPropertiesRequest
	{
	}
}

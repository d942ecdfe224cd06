/*
 * Declares a request contract with no members beyond RequestBase.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
	[DataContract()]
	public class DataDictionaryGetFieldDataTypesRequest : RequestBase
	{
		
	}

}

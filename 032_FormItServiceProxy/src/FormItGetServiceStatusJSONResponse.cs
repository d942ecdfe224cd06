/*
 * Response contract whose only member is the inherited ResultInfo.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItGetServiceStatusJSONResponse : CBaseResponse
{
}

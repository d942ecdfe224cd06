/*
 * Response contract with only the inherited ResultInfo member.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItLogClientErrorJSONResponse : CBaseResponse
{
}

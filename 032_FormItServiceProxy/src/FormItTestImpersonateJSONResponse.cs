/*
 * Response contract with only the inherited ResultInfo.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItTestImpersonateJSONResponse : CBaseResponse
{
}

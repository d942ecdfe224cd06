/*
 * Response contract carrying only the inherited ResultInfo.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItSaveTemplateJSONResponse : CBaseResponse
{
}

/*
 * Request contract that adds nothing to the inherited administration request members.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItGetWebFormURLJSONRequest : CBaseAdministrationRequest
{
}

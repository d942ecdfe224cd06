/*
 * Empty request contract that does not derive from the administration request base.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItGetServiceStatusJSONRequest
{
}

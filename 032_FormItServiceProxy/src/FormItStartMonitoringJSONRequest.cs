/*
 * Empty request contract that does not derive from the administration base.
 */
using System.Runtime.Serialization;

[DataContract]
public class FormItStartMonitoringJSONRequest
{
}

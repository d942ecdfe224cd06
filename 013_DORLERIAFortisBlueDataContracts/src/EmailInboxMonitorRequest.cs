using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the EmailInboxMonitorRequest object.</summary>
    [DataContract]
    public class EmailInboxMonitorRequest : RequestBase
    {
    }
}

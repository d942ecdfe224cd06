using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the Capture Template GetList object.</summary>
    [DataContract]
    public class CaptureTemplateGetListRequest : RequestBase
    {
    }
}

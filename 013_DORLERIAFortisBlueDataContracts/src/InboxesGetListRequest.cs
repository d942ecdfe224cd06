using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the Inboxes GetList object.</summary>
    [DataContract]
    public class InboxesGetListRequest : RequestBase { }
}

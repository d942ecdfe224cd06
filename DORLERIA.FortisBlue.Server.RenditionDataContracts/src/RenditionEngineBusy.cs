using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.RenditionDataContracts
{
    [DataContract]
    public class IsRenditionEngineBusyRequest : RequestBase
    {
    }

    /// <summary>
    /// Derives from ResponseBase, not the ResposeBase used by the OCR contracts.
    /// </summary>
    [DataContract]
    public class IsRenditionEngineBusyResponse : ResponseBase
    {
        public IsRenditionEngineBusyResponse() { }
        public IsRenditionEngineBusyResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public bool IsRenditionEngineBusy { get; set; }
    }

    /// <summary>
    /// Shares its name with SetBusyRequest in OCRDataContracts, so unqualified use is ambiguous
    /// when both namespaces are imported.
    /// </summary>
    [DataContract]
    public class SetBusyRequest : RequestBase
    {
        [DataMember]
        public bool SetBusy { get; set; }
    }
}

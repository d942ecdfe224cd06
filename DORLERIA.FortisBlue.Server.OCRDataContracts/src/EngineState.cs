using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Server.OCRDataContracts
{
    [DataContract]
    public class IsOcrEngineBusyRequest : RequestBase
    {
    }

    [DataContract]
    public class IsOcrEngineBusyRespose : ResposeBase
    {
        /// <summary>
        /// Declared explicitly because the two-argument constructor removes the implicit
        /// parameterless one.
        /// </summary>
        public IsOcrEngineBusyRespose() { }
        public IsOcrEngineBusyRespose(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        [DataMember]
        public bool IsOcrEngineBusy { get; set; }
    }

    /// <summary>
    /// RenditionDataContracts also defines SetBusyRequest, so importing both namespaces makes the
    /// name ambiguous.
    /// </summary>
    [DataContract]
    public class SetBusyRequest : RequestBase
    {
        [DataMember]
        public bool SetBusy { get; set; }
    }
}

/*
 * Response contract for the template list, carrying a CaptureTemplate array on top of RespondBase.
 * The constructors only pass UserInfo and ResultInfo through to the base, and TemplateDefinitions
 * stays null until a caller assigns it.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the Capture Template GetListResponse object.</summary>
    [DataContract]
    public class CaptureTemplateGetListResponse : RespondBase
    {
        private CaptureTemplate[] templateDefinitions;

        public CaptureTemplateGetListResponse() { }
        public CaptureTemplateGetListResponse(UserInfo userInfo) : base(userInfo) { }
        public CaptureTemplateGetListResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }

        /// <summary>Capture Template Definitions</summary>
        [DataMember]
        public CaptureTemplate[] TemplateDefinitions { get { return this.templateDefinitions; } set { this.templateDefinitions = value; } }

    }
}

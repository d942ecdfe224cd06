/*
 * Response contract that returns one CaptureTemplate, not an array, even though its member is
 * named TemplateDefinitions like the list responses. The constructors pass UserInfo and ResultInfo
 * to RespondBase unchanged.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the CaptureTemplateGetResponse object.</summary>
    [DataContract]
    public class CaptureTemplateGetResponse : RespondBase
    {
        private CaptureTemplate templateDefinition;

        public CaptureTemplateGetResponse() { }
        public CaptureTemplateGetResponse(UserInfo userInfo) : base(userInfo) { }
        public CaptureTemplateGetResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }


        /// <summary>Capture Template Definition</summary>
        [DataMember]
        public CaptureTemplate TemplateDefinitions { get { return this.templateDefinition; } set { this.templateDefinition = value; } }
    }
}

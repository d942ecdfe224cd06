/*
 * Response contract that carries an array of CaptureTemplate objects alongside whatever
 * RespondBase holds. Its three constructors forward nothing, a UserInfo, or a UserInfo with a
 * ResultInfo to the matching base constructor, and the array stays null until TemplateDefinitions
 * is set.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the CaptureTemplateGetByTypeResponse object.</summary>
    [DataContract]
    public class CaptureTemplateGetByTypeResponse : RespondBase
    {
        private CaptureTemplate[] templateDefinitions;

        public CaptureTemplateGetByTypeResponse() { }
        public CaptureTemplateGetByTypeResponse(UserInfo userInfo) : base(userInfo) { }
        public CaptureTemplateGetByTypeResponse(UserInfo userInfo, ResultInfo resultInfo) : base(userInfo, resultInfo) { }



        /// <summary>Capture Template Definitions</summary>
        [DataMember]
        public CaptureTemplate[] TemplateDefinitions { get { return this.templateDefinitions; } set { this.templateDefinitions = value; } }
    }
}

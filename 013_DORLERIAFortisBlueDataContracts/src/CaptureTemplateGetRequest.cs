/*
 * Request contract adding one Guid member, TemplateID, to RequestBase, naming the single capture
 * template to fetch.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>This object defines the CaptureTemplateGetRequest object.</summary>
    [DataContract]
    public class CaptureTemplateGetRequest : RequestBase
    {
        private Guid templateID;

        [DataMember]
        public Guid TemplateID { get { return this.templateID; } set { this.templateID = value; } }
    }
}

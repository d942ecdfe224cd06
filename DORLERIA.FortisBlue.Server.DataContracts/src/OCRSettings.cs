using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// TemplateID stays Guid.Empty until a template is set.
    /// </summary>
    [Serializable]
    public class OCRSettings
    {
        public bool IsFullPageOCREnabled { get; set; }
        public bool IsUsingIndexTemplate { get; set; }
        public Guid TemplateID { get; set; }
    }
}

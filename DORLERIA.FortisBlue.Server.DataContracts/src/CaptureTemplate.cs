/*
 * Holds a capture template's identifiers, display text and page templates as a serializable data
 * contract.
 */
using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class CaptureTemplate
    {
        public string Description { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Not initialized, so null until assigned.
        /// </summary>
        public PageTemplate[] PageTemplates { get; set; }
        public Guid TemplateID { get; set; }
        public Guid TypeID { get; set; }
    }
}

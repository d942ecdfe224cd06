using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// SystemFieldColumnName is free text; FieldID stays Guid.Empty until set.
    /// </summary>
    [Serializable]
    public class QueryField
    {
        public Guid FieldID { get; set; }
        public bool IsFieldGroupField { get; set; }
        public string SystemFieldColumnName { get; set; }
    }
}

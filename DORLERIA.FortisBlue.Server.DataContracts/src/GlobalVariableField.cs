using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// DateCreated and DateModified are strings, unlike the DateTime dates on other types; no
    /// format is enforced here.
    /// </summary>
    [Serializable]
    public class GlobalVariableField
    {
        public string DataType { get; set; }
        public Guid DatabaseID { get; set; }
        public string DateCreated { get; set; }
        public string DateModified { get; set; }
        public string Description { get; set; }
        public string GlobalVarType { get; set; }
        public Guid ID { get; set; }
        public Guid InputFormatID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ObjectType is a plain int, not one of the enums in this namespace.
        /// </summary>
        public int ObjectType { get; set; }
        public Guid OutputFormatID { get; set; }
        public Guid OwnerID { get; set; }
        public int Precision { get; set; }
        public int Scale { get; set; }
        public string ScriptIndexString { get; set; }
        public int Size { get; set; }
        public Guid SourceId { get; set; }
        public string SourceValue { get; set; }
        public DORLERIA.Fortis.Rowver Timestamp { get; set; }
        public string Type { get; set; }
    }
}

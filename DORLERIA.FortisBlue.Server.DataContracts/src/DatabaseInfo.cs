using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class DatabaseInfo
    {
        public string Description { get; set; }
        public Guid ID { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Status and DbType are plain ints, not the DatabaseStatus enum, so any int value fits.
        /// </summary>
        public int Status { get; set; }
        public int DbType { get; set; }
        public Folder[] Folders { get; set; }
        public TypeInfo[] TypeInfos { get; set; }
    }
}

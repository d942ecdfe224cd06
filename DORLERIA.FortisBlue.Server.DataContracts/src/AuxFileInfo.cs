using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class AuxFileInfo
    {
        /// <summary>
        /// Lower camel case names are part of the serialized form, so keep them.
        /// </summary>
        public Guid auxFileID { get; set; }
        public string originalFileName { get; set; }
        public string relativeFolder { get; set; }
        public string objectPath { get; set; }
    }
}

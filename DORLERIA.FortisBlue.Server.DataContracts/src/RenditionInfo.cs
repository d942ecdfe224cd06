using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class RenditionInfo
    {
        public string DocumentPath { get; set; }
        /// <summary>
        /// Files and SHA1Hashes are separate arrays; nothing here keeps their lengths equal.
        /// </summary>
        public string[] Files { get; set; }
        public string[] SHA1Hashes { get; set; }
    }
}

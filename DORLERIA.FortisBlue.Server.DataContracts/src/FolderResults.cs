using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class FolderResults
    {
        public DocumentResults[] ResultTypes { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class ImageEnhancementSettings
    {
        public bool Deskew { get; set; }
        public bool Despeckle { get; set; }
    }
}

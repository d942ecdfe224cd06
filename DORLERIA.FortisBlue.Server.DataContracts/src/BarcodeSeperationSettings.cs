using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    [Serializable]
    public class BarcodeSeperationSettings
    {
        /// <summary>
        /// Defaults to BT_Unknown, which is zero, when not set.
        /// </summary>
        public BarCodeType BarCodeType { get; set; }
        public bool DeleteBarcodePage { get; set; }
    }
}

using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum BarCodeType
    {
        BT_Unknown = 0x0000,
        BT_Code39 = 0x0001,
        BT_Interleaved25 = 0x0002,
        BT_EAN13 = 0x0004,
        BT_Code128 = 0x0008,
        BT_EAN8 = 0x0010,
        BT_PDF417 = 0x0020,
        BT_Codabar = 0x0040,
        BT_UPCE = 0x0080,
        BT_Industrial25 = 0x0100,
        BT_IATA25 = 0x0200,
        BT_Matrix25 = 0x0400,
        BT_Code93 = 0x0800,
        BT_PostNet = 0x1000,
        BT_UCC128 = 0x2000,
        /// <summary>
        /// 0x3fff is the OR of every bit from 0x0001 to 0x2000, so Patch and Aztec are not
        /// included.
        /// </summary>
        BT_Autodetect = 0x3fff,
        BT_Patch = 0x4000,
        BT_Aztec = 0x8000
    }
}

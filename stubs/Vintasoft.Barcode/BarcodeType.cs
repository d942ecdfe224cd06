// Part of the stand-in for VintaSoft Barcode .NET SDK: the barcode types and scan directions that
// 022 names. ZXing.Net reads no Matrix 2 of 5, PostNet or Patch codes, so those are never found.
using System;

namespace Vintasoft.Barcode
{
    [Flags]
    public enum BarcodeType
    {
        BT_Code39 = 0x1,
        BT_Code128 = 0x2,
        BT_Code93 = 0x4,
        BT_Interleaved25 = 0x8,
        BT_EAN13 = 0x10,
        BT_EAN8 = 0x20,
        BT_PDF417 = 0x40,
        BT_Codabar = 0x80,
        BT_UPCE = 0x100,
        BT_Matrix25 = 0x200,
        BT_PostNet = 0x400,
        BT_Patch = 0x800,
        BT_Aztec = 0x1000,
        BT_MaxiCode = 0x2000,
        BT_DataMatrix = 0x4000,
        BT_QR = 0x8000,
        BT_All = 0xFFFF
    }

    public enum ScanDirection
    {
        BothHorizontalAndVertical
    }

    /// <summary>
    /// Barcode reading hands on to ZXing.Net, which needs no registration; the registration call
    /// is kept as the callers make it.
    /// </summary>
    public static class BarcodeGlobalSettings
    {
        public static void RegisterBarcodeReader(string userName, string userEmail, string registrationCode)
        {
        }
    }
}

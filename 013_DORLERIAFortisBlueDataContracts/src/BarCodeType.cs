using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Bar Code supported by FortisBlue.
   /// </summary>
   [DataContract]
   public enum BarCodeType
   {
      /// <summary>
      /// Unknown barcode type.
      /// </summary>
      [EnumMember]
      BT_Unknown = 0x0000,

      /// <summary>
      /// Code39.
      /// </summary>
      [EnumMember]
      BT_Code39 = 0x0001,

      /// <summary>
      /// Interleaved 2-5.
      /// </summary>
      [EnumMember]
      BT_Interleaved25 = 0x0002,

      /// <summary>
      /// EAN-13.
      /// </summary>
      [EnumMember]
      BT_EAN13 = 0x0004,

      /// <summary>
      /// Code128.
      /// </summary>
      [EnumMember]
      BT_Code128 = 0x0008,

      /// <summary>
      /// EAN8.
      /// </summary>
      [EnumMember]
      BT_EAN8 = 0x0010,

      /// <summary>
      /// PDF417.
      /// </summary>
      [EnumMember]
      BT_PDF417 = 0x0020,

      /// <summary>
      /// Codabar.
      /// </summary>
      [EnumMember]
      BT_Codabar = 0x0040,

      /// <summary>
      /// UPC-E.
      /// </summary>
      [EnumMember]
      BT_UPCE = 0x0080,

      /// <summary>
      /// Industrial 2-5.
      /// </summary>
      [EnumMember]
      BT_Industrial25 = 0x0100,

      /// <summary>
      /// IATA 2-5.
      /// </summary>
      [EnumMember]
      BT_IATA25 = 0x0200,

      /// <summary>
      /// Matrix 2-5.
      /// </summary>
      [EnumMember]
      BT_Matrix25 = 0x0400,

      /// <summary>
      /// Code93.
      /// </summary>
      [EnumMember]
      BT_Code93 = 0x0800,

      /// <summary>
      /// PostNet codes.
      /// </summary>
      [EnumMember]
      BT_PostNet = 0x1000,

      /// <summary>
      /// UCC-128.
      /// </summary>
      [EnumMember]
      BT_UCC128 = 0x2000,

      /// <summary>
      /// Auto detect barcode type.
      /// </summary>
      [EnumMember]
      BT_Autodetect = 0x3fff,

      /// <summary>
      /// Patch code.
      /// </summary>
      [EnumMember]
      BT_Patch = 0x4000,

      /// <summary>
      /// Aztec code.
      /// </summary>
      [EnumMember]
      BT_Aztec = 0x8000,
   }
}

using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Options for separating imported pages into documents.
   /// </summary>
   [DataContract]
   public enum ImportPageSeperation
   {
      /// <summary>
      /// Each page will be imported as a unique document.
      /// </summary>
      [EnumMember]
      Single = 0,
      /// <summary>
      /// Provided page count for each document.
      /// </summary>
      [EnumMember]
      PageCount = 1,
      /// <summary>
      /// Each blank page will create a break between documents.
      /// </summary>
      [EnumMember]
      BlankPage = 2,
      /// <summary>
      /// Each barcode page will create a break between documents.
      /// </summary>
      [EnumMember]
      BarcodeSeperation = 3,
      /// <summary>
      /// No page separation.
      /// </summary>
      [EnumMember]
      None = 4,
      /// <summary>
      /// Each ASCII control code will create a break between documents.
      /// </summary>
      [EnumMember]
      ASCIIControlCode = 5,
      /// <summary>
      /// Each Bates number will create a break between documents.
      /// </summary>
      [EnumMember]
      Bates = 7,
      /// <summary>
      /// The metadata file gives the breaks between documents.
      /// </summary>
      [EnumMember]
      MetadataFile = 9,
      /// <summary>
      /// Each multi-page TIFF will be imported as a document.
      /// </summary>
      [EnumMember]
      MultiPageTIFF = 10,
      // Names of the same modes in other versions.
      Page = PageCount,
      FixedQuantitySeperated = PageCount,
      Barcode = BarcodeSeperation,
      BarCode = BarcodeSeperation,
      BarcodeSeperated = BarcodeSeperation
   }   
}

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
      None = 4
   }   
}

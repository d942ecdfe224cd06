using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{   
   /// <summary>
   /// List the capture sources supported by FortisBlue.
   /// </summary>
   [DataContract]
   public enum CaptureSource
   {
      /// <summary>
      /// Documents will be scanned into FortisBlue.
      /// </summary>
      [EnumMember]
      Scan = 1,
      /// <summary>
      /// Documents will be imported from an existing location into FortisBlue.
      /// </summary>
      [EnumMember]
      Import = 2,
      /// <summary>
      /// Documents will be sent via Fax into FortisBlue.
      /// </summary>
      [EnumMember]
      Fax = 3,
      /// <summary>
      /// Data and documents will be imported into FortisBlue.
      /// </summary>
      [EnumMember]
      ImportDataAndDocuments = 4,
      /// <summary>
      /// Filled forms will be uploaded into FortisBlue by FormIt.
      /// </summary>
      [EnumMember]
      FormIt = 5
   }   
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Options for how to store documents.
   /// </summary>
   [DataContract]
   public enum StorageType
   {
      /// <summary>
      /// Each page in a document is store as a unique image.
      /// </summary>
      [EnumMember]
      PageImage = 1,
      /// <summary>
      /// Each document will be stored into one file, either Pdf or MultiPageTiff.
      /// </summary>
      [EnumMember]
      MultiPageFile = 2,
      /// <summary>
      /// Each document will be stored as a Corel DocumentMan document.
      /// </summary>
      [EnumMember]
      MultiDoc = 3
   }    
}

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
      MultiDoc = 3,
      /// <summary>
      /// The storage kinds the server's import and page insertion are told: a page file, an
      /// auxiliary file, a merge's original master, and where the file comes from.
      /// </summary>
      [EnumMember]
      Aux = 4,
      [EnumMember]
      FILESYSTEM = 5,
      [EnumMember]
      FortisBlueRepos = 6,
      [EnumMember]
      Internal = 7,
      [EnumMember]
      OriginalMaster = 8,
      [EnumMember]
      SQLServer = 9
   }    
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{   
   /// <summary>
   /// Format types for exporting documents.
   /// </summary>
   [DataContract]
   public enum OutputFormat
   {
      /// <summary>
      /// Documents will be exported to Tiff format.
      /// </summary>
      [EnumMember]
      Tiff = 0,
      /// <summary>
      /// Documents will be exported to Pdf format.
      /// </summary>
      [EnumMember]
      Pdf = 1,
      /// <summary>
      /// Documents will be exported to JPG format.
      /// </summary>
      [EnumMember]
      JPG = 2,
      /// <summary>
      /// Documents will be exported to file types provided from the document, such as Word and Excel.
      /// </summary>
      [EnumMember]
      Native = 3,
      /// <summary>
      /// Documents will be exported to JPG format in a zip archive.
      /// </summary>
      [EnumMember]
      JPGZIP = 4
   }    
}

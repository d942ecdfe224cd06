using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Options for handling multiple records.
   /// </summary>
   [DataContract]
   public enum MultiRecordOption
   {
      /// <summary>
      /// Option to Skip lookup.
      /// </summary>
      [EnumMember]
      Skip = 1,
      /// <summary>
      /// Option to use First record found.
      /// </summary>
      [EnumMember]
      FirstRecord = 2
   }
}

using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{   
   /// <summary>
   /// Format Type for strings to determine the supported characters.
   /// </summary>
   [DataContract]
   public enum FormatType
   {
      /// <summary>
      /// No specified format type.
      /// </summary>
      [EnumMember]
      All = 0,
      /// <summary>
      /// Character value supporting characters from [a-z] only.
      /// </summary>
      [EnumMember]
      Character = 1,
      /// <summary>
      /// Numeric value supporting values from [0-9] only.
      /// </summary>
      [EnumMember]
      Numeric = 2,
      /// <summary>
      /// Date value supporting valid strings valid to the database type of DateTime.
      /// </summary>
      [EnumMember]
      Date = 3
   }    
}

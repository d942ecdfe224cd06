using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts {
   /// <summary>
   /// List the full text index operators Nuance supports.
   /// </summary>
   [DataContract]
   public enum FTOperators {
      /// <summary>
      /// Logical Not between query items.
      /// </summary>
      [EnumMember]
      Not = 0,
      /// <summary>
      /// Logical And between query items.
      /// </summary>
      [EnumMember]
      And = 1,
      /// <summary>
      /// Logical Or between query items.
      /// </summary>
      [EnumMember]
      Or = 2
   }
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{   
   /// <summary>
   /// Operators that can separate two single search criteria.
   /// </summary>
   [DataContract]
   public enum ContinuationOperators
   {
      /// <summary>
      /// No operator specified.
      /// </summary>
      [EnumMember]
      None = 0,
      /// <summary>
      /// And operator to specify that documents must match this criterion and the next criterion.
      /// </summary>
      [EnumMember]
      And = 1,
      /// <summary>
      /// Or operator to specify that documents must match either this criterion or the next criterion.
      /// </summary>
      [EnumMember]
      Or = 2
   }   
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Result codes of a service call; ResultInfo carries the number as text.
   /// </summary>
   [DataContract]
   public enum ResultCode
   {
      /// <summary>
      /// The call succeeded ("0").
      /// </summary>
      [EnumMember]
      Success = 0
   }
}

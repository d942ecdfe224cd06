using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Search operators for building criteria on Document Indexes.
   /// </summary>
   [DataContract]
   public enum SearchOperators
   {
      /// <summary>
      /// Search for documents that are Equal to the value provided.
      /// </summary>
      [EnumMember]
      Equals = 0,
      /// <summary>
      /// Search for documents that are NotEqual to the value provided.
      /// </summary>
      [EnumMember]
      NotEquals = 1,
      /// <summary>
      /// Search for documents that are GreaterThen the value provided.
      /// </summary>
      [EnumMember]
      GreaterThen = 2,
      /// <summary>
      /// Search for documents that are LessThen the value provided.
      /// </summary>
      [EnumMember]
      LessThen = 3,
      /// <summary>
      /// Search for documents that are GreaterThenOrEquals the value provided.
      /// </summary>
      [EnumMember]
      GreaterThenOrEquals = 4,
      /// <summary>
      /// Search for documents that are LessThenOrEquals the value provided.
      /// </summary>
      [EnumMember]
      LessThenOrEquals = 5,
      /// <summary>
      /// Search for documents that Like the value provided.
      /// </summary>
      [EnumMember]
      Like = 6,
      /// <summary>
      /// Search for documents that are NotLike the value provided.
      /// </summary>
      [EnumMember]
      NotLike = 7,
      /// <summary>
      /// Search for documents that IsEmpty the value provided.
      /// </summary>
      [EnumMember]
      IsEmpty = 8,
      /// <summary>
      /// Search for documents that are NotEmpty the value provided.
      /// </summary>
      [EnumMember]
      NotEmpty = 9,
      /// <summary>
      /// Search for documents that Contains the value provided.
      /// </summary>
      [EnumMember]
      Contains = 10,
      /// <summary>
      /// Search for documents that DoesNotContain the value provided.
      /// </summary>
      [EnumMember]
      DoesNotContain = 11,
      /// <summary>
      /// Search for documents that BeginsWith the value provided.
      /// </summary>
      [EnumMember]
      BeginsWith = 12,
      /// <summary>
      /// Search for documents that DoesNotBeginWith the value provided.
      /// </summary>
      [EnumMember]
      DoesNotBeginWith = 13,
      /// <summary>
      /// Search for documents that EndsWith the value provided.
      /// </summary>
      [EnumMember]
      EndsWith = 14,
      /// <summary>
      /// Search for documents that DoesNotEndWith the value provided.
      /// </summary>
      [EnumMember]
      DoesNotEndWith = 15
   }
}

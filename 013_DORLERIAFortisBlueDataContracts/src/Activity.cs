using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// The current state of the feature.
   /// </summary>
   [DataContract]
   public enum ActivityState
   {
      /// <summary>
      /// The feature is in process.
      /// </summary>
      [EnumMember]
      Active = 1,
      /// <summary>
      /// The feature is complete.
      /// </summary>
      [EnumMember]
      Complete = 2,
      /// <summary>
      /// The feature encountered an error while processing.
      /// </summary>
      [EnumMember]
      Error = 3
   }

   /// <summary>
   /// The options for the type of feature.
   /// </summary>
   [DataContract]
   public enum ActivityType
   {
      /// <summary>
      /// Any other activity type that is not Full Text Index.
      /// </summary>
      [EnumMember]
      Other = 0,
      /// <summary>
      /// Indexing the searchable text within a document.
      /// </summary>
      [EnumMember]
      FullTextIndex = 1
   }

}

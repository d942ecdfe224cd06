using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Options for type of items that can be processed.
   /// </summary>
   [DataContract]
   public enum QueueItemType
   {
      /// <summary>
      /// Any other queue item type that is not described in this enumeration.
      /// </summary>
      [EnumMember]
      Other = 0,
      /// <summary>
      /// Indexing the searchable text within a document.
      /// </summary>
      [EnumMember]
      FullTextIndex = 1,
      /// <summary>
      /// Removing the searchable text within all indexes.
      /// </summary>
      [EnumMember]
      FullTextIndexDestroy = 2,
      /// <summary>
      /// Processing the closing of a Fortis Activity.
      /// </summary>
      [EnumMember]
      CloseActivity = 3,
      /// <summary>
      /// Copying a document to a new folder.
      /// </summary>
      [EnumMember]
      CopyDocumentToFolder = 4,
      /// <summary>
      /// Moving a document to a new folder.
      /// </summary>
      [EnumMember]
      MoveDocumentToFolder = 5,
      /// <summary>
      /// Monitor an Inbox looking for new email messages to be archived.
      /// </summary>
      [EnumMember]
      EmailInboxMonitor = 6,
      /// <summary>
      /// The names that the senders in ObjectAccessLayer and the queue service use for the values
      /// above; they travel as the value's own name.
      /// </summary>
      FullText = FullTextIndex,
      Edit = FullTextIndex,
      FullTextDeleteType = FullTextIndexDestroy,
      Destroy = FullTextIndexDestroy,
      CloseQueue = CloseActivity,
      ActivityComplete = CloseActivity,
      Copy = CopyDocumentToFolder,
      CopyDocument = CopyDocumentToFolder,
      MoveDocument = MoveDocumentToFolder,
      EmailProcessing = EmailInboxMonitor
   }    
}

using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowRunHistoryEntryDeleteRequest</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowRunHistoryEntryDeleteRequest : RequestBase
   {
      /// <summary>
      /// Null when unset; an empty array or duplicate identifiers go to the service as given.
      /// </summary>
      private Guid[] runHistoryGUIDS;
      /// <summary>
      /// Gets and sets the unique identifiers for the run history entries to delete.
      /// </summary>
      [DataMember]
      public Guid[] RunHistoryGUIDS
      {
         // The data member is named RunHistoryGUIDS, so renaming the property changes the wire
         // contract.
         get { return runHistoryGUIDS; }
         set { runHistoryGUIDS = value; }
      }

      /// <summary>
      /// Initializes the workflow run history entry delete request.
      /// </summary>
      public WorkflowRunHistoryEntryDeleteRequest()
         : base()
      { }
   }
}

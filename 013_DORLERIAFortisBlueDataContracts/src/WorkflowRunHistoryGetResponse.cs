using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowRunHistoryGetResponse</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowRunHistoryGetResponse : RespondBase
   {
      /// <summary>
      /// Initializes the workflow run history get response.
      /// </summary>
      public WorkflowRunHistoryGetResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the workflow run history get response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public WorkflowRunHistoryGetResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the workflow run history get response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public WorkflowRunHistoryGetResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }

      /// <summary>
      /// Holds one page of entries, while Count holds the total that matched the filter.
      /// </summary>
      private WorkflowRunEntry[] history;
      /// <summary>
      /// Gets and sets of the list of run history entry.
      /// </summary>
      [DataMember]
      public WorkflowRunEntry[] History
      {
         // Null unless the service assigns it, so callers should check for null.
         get { return history; }
         set { history = value; }
      }

      /// <summary>
      /// Defaults to 0 when unset, which reads as no matches.
      /// </summary>
      private int count;
      /// <summary>
      /// Gets and sets total number of entries that matched the search criteria.
      /// </summary>
      [DataMember]
      public int Count
      {
         // Used with the page size for paging, for example 95 matches at 25 per page gives 4
         // pages.
         get { return count; }
         set { count = value; }
      }
   }
}

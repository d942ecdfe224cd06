using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowRunHistoryEntryCreateRequest</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowRunHistoryEntryCreateResponse : RespondBase
   {
      /// <summary>
      /// Initializes the workflow run history entry create response.
      /// </summary>
      public WorkflowRunHistoryEntryCreateResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the workflow run history entry create response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public WorkflowRunHistoryEntryCreateResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the workflow run history entry create response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public WorkflowRunHistoryEntryCreateResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }
   }
}

using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>WorkflowAuditEventCreateRequest</c> service call.
   /// </summary>
   [DataContract]
   public class WorkflowAuditEventCreateResponse : RespondBase
   {
      /// <summary>
      /// Initializes the workflow audit event create response.
      /// </summary>
      public WorkflowAuditEventCreateResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the workflow audit event create response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public WorkflowAuditEventCreateResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the workflow audit event create response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public WorkflowAuditEventCreateResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }
   }
}

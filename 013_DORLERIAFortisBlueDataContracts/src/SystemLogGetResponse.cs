using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
   /// <summary>
   /// Data contract for the <c>SystemLogGetResponse</c> response.
   /// </summary>
   [DataContract]
   public class SystemLogGetResponse : RespondBase
   {
      /// <summary>
      /// Initializes the system log get response.
      /// </summary>
      public SystemLogGetResponse()
         : base()
      { }

      /// <summary>
      /// Initializes the system log get response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      public SystemLogGetResponse(UserInfo userInfo)
         : base(userInfo)
      { }

      /// <summary>
      /// Initializes the system log get response.
      /// </summary>
      /// <param name="userInfo">Requesting user Information.</param>
      /// <param name="resultInfo">Result Information.</param>
      public SystemLogGetResponse(UserInfo userInfo, ResultInfo resultInfo)
         : base(userInfo, resultInfo)
      { }

      /// <summary>
      /// Holds one page of matches only, while Count holds the full total, so the array length can
      /// be smaller than Count.
      /// </summary>
      private SystemLog[] systemLogs;

      /// <summary>
      /// Gets and sets the list of FortisBlue.SystemLog objects that match the search criteria.
      /// </summary>
      [DataMember]
      public SystemLog[] SystemLogs
      {
         // Null until the service assigns a result array, so an empty search should not be assumed
         // to give an empty array.
         get { return systemLogs; }
         set { systemLogs = value; }
      }

      /// <summary>
      /// Defaults to 0, so a response with no value set reads as no matches at all.
      /// </summary>
      private int count;

      /// <summary>
      /// Gets and sets the total number of results matching the search criteria.
      /// </summary>
      [DataMember]
      public int Count
      {
         // Meant for paging, for example 250 total matches shown 50 at a time gives 5 pages.
         get { return count; }
         set { count = value; }
      }
   }
}

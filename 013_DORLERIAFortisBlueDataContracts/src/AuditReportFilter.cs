/*
 * Carries the criteria for an audit report search as plain serializable values: date bounds, event
 * group and event, database, user, document, name, field data, and whether to search the archive.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
  // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
  [DataContract]
  public class AuditReportFilter
  {

    /// <summary>
    /// Both dates are kept as strings. Nothing here parses or checks them, so their format is
    /// whatever the caller and the consumer agree on.
    /// </summary>
    private string startDate;
    private string endDate;
    private string eventGroupName;
    private string eventName;
    private string databaseName;
    private string userName;
    /// <summary>
    /// DocumentID is text, matching Event.DocumentID rather than the Guid identifiers used
    /// elsewhere.
    /// </summary>
    private string documentID;
    private string name;
    private string fieldData;
    /// <summary>
    /// Unset string criteria stay null and SearchArchive defaults to false. This class assigns no
    /// other defaults.
    /// </summary>
    private bool searchArchive;

    [DataMember]
    public string StartDate
    {
      get { return this.startDate; }
      set { this.startDate = value; }
    }

    [DataMember]
    public string EndDate
    {
      get { return this.endDate; }
      set { this.endDate = value; }
    }

    [DataMember]
    public string EventGroupName
    {
      get { return this.eventGroupName; }
      set { this.eventGroupName = value; }
    }

    [DataMember]
    public string EventName
    {
      get { return this.eventName; }
      set { this.eventName = value; }
    }

    [DataMember]
    public string DatabaseName
    {
      get { return this.databaseName; }
      set { this.databaseName = value; }
    }

    [DataMember]
    public string UserName
    {
      get { return this.userName; }
      set { this.userName = value; }
    }


    [DataMember]
    public string DocumentID
    {
      get { return this.documentID; }
      set { this.documentID = value; }
    }

    [DataMember]
    public string Name
    {
      get { return this.name; }
      set { this.name = value; }
    }

    [DataMember]
    public string FieldData
    {
      get { return this.fieldData; }
      set { this.fieldData = value; }
    }

    [DataMember]
    public bool SearchArchive
    {
      get { return this.searchArchive; }
      set { this.searchArchive = value; }
    }

  }
}

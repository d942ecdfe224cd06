using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
  public class AuditingDatabaseEvents
  {
    /// <summary>
    /// Identifies the database these event settings belong to; DatabaseName is for display only.
    /// </summary>
    private Guid databaseID;
    private string databaseName;
    private AuditingEvent[] databaseEvents;

    [DataMember]
    public Guid DatabaseID
    {
      get { return this.databaseID; }
      set { this.databaseID = value; }
    }

    [DataMember]
    public string DatabaseName
    {
      get { return this.databaseName; }
      set { this.databaseName = value; }
    }

    /// <summary>
    /// Holds the events configured for this one database.
    /// </summary>
    [DataMember]
    public AuditingEvent[] DatabaseEvents
    {
      get { return this.databaseEvents; }
      set { this.databaseEvents = value; }
    }
  }
}

/*
 * Describes one auditable event and its settings: group and event name, whether it is enabled,
 * whether it may be disabled, and its reason code options. AuditingEventSettings creates each one
 * with the implicit parameterless constructor and then fills it through the setters.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
  public class AuditingEvent
  {
    private string eventGroupName;
    private string eventName;
    private bool enabled;
    private bool mayBeDisabled;
    /// <summary>
    /// ReasonCodeSettingAvailable and ReasonCodeListName are stored independently. Nothing here
    /// ties the list name to the flag.
    /// </summary>
    private bool reasonCodeSettingAvailable;
    private string reasonCodeListName;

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
    public bool Enabled
    {
      get { return this.enabled; }
      set { this.enabled = value; }
    }

    [DataMember]
    public bool MayBeDisabled
    {
      get { return this.mayBeDisabled; }
      set { this.mayBeDisabled = value; }
    }

    [DataMember]
    public bool ReasonCodeSettingAvailable
    {
      get { return this.reasonCodeSettingAvailable; }
      set { this.reasonCodeSettingAvailable = value; }
    }

    [DataMember]
    public string ReasonCodeListName
    {
      get { return this.reasonCodeListName; }
      set { this.reasonCodeListName = value; }
    }
  }
}

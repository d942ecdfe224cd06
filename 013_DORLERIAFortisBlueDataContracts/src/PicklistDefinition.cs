using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class PicklistDefinition
    {
    /// <summary>
    /// Sends a pick list's header together with its items in one message.
    /// </summary>
    private Picklist pickList;
    private PicklistItem[] items;
    [DataMember]
    public Picklist PickList
    {
      get { return this.pickList; }
      set { this.pickList = value; }
    }
    [DataMember]
    public PicklistItem[] Items
    {
      get { return this.items; }
      set { this.items = value; }
    }
  }
}

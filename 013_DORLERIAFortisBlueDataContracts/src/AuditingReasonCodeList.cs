/*
 * Copies a Server.DataContracts.AuditingReasonCodeList into a serializable form. Its creation and
 * change dates are turned into text, and its items are copied element by element.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
  // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
  [DataContract]
  public class AuditingReasonCodeList : Base
  {

    private string[] items;

    public AuditingReasonCodeList(DORLERIA.FortisBlue.Server.DataContracts.AuditingReasonCodeList list)
    {
      this.ID = list.ID;
      this.Timestamp = list.Timestamp;
      this.Description = list.Description;
      this.DateCreated = list.DateCreated.ToString();
      this.DateModified = list.DateModified.ToString();
      this.Name = list.Name;

      // A null source list leaves Items null rather than empty. Otherwise a new array of equal
      // length receives the same strings in order.
      if (list.Items != null)
      {
        this.Items = new string[list.Items.Length];
        int i = 0;
        foreach (string item in list.Items)
        {
          this.Items[i] = item;
          i++;
        }
      }
    }

    [DataMember]
    public string[] Items
    {
      get { return this.items; }
      set { this.items = value; }
    }
  }
}

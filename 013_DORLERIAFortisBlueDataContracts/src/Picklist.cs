/*
 * Represents a picklist header, with its type code and the Base fields. It can be created empty or
 * from a Server.DataContracts.Picklist, with dates turned into text by ToString.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class Picklist : Base
    {

    private int picklistType;

    public Picklist()
    {

    }

    public Picklist(DORLERIA.FortisBlue.Server.DataContracts.Picklist pl)
    {
      this.DateCreated = pl.DateCreated.ToString();
      this.DateModified = pl.DateModified.ToString();
      this.Description = pl.Description;
      this.ID = pl.ID;
      this.Name = pl.Name;
      // PicklistType stays a plain int copied as is; no mapping to named values happens here.
      this.PicklistType = pl.PicklistType;
      this.Timestamp = pl.Timestamp;
      
    }
    
    [DataMember]
    public int PicklistType
    {
      get
      {
        return this.picklistType;
      }
      set
      {
        this.picklistType = value;
      }
    }
   

  }
}

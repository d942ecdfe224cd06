/*
 * Represents a format definition, with its integer Attributes, its type and its mask. It can be
 * created empty or from a Server.DataContracts.Format, with dates turned into text.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class Format : Base
    {
        private int attributes;
        private FormatType formatType;
        /// <summary>
        /// Mask starts as an empty string, so an empty Format reports no mask rather than null.
        /// </summary>
        private string mask = "";

    public Format()
    {

    }

    public Format(DORLERIA.FortisBlue.Server.DataContracts.Format format)
    {
      this.Attributes = format.Attributes;
      this.DateCreated = format.DateCreated.ToString();
      this.DateModified = format.DateModified.ToString();
      this.Description = format.Description;
      // The cast converts the source value by its underlying number, so both FormatType
      // definitions must keep the same numbers.
      this.FormatType = (DORLERIA.FortisBlue.DataContracts.FormatType) format.FormatType;
      this.ID = format.ID;
      // A null source mask replaces the empty default with null.
      this.Mask = format.Mask;
      this.Name = format.Name;
      this.Timestamp = format.Timestamp;
      
    }
    
    [DataMember]
    public int Attributes
    {
      get
      {
        return this.attributes;
      }
      set
      {
        this.attributes = value;
      }
    }
    
    [DataMember]
    public FormatType FormatType
    {
      get
      {
        return this.formatType;
      }
      set
      {
        this.formatType = value;
      }
    }

    [DataMember]
    public string Mask
    {
      get
      {
        return this.mask;
      }
      set
      {
        this.mask = value;
      }
    }
  }
}

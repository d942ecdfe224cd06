/*
 * Represents a data dictionary field as a serializable object built from a
 * Server.DataContracts.DataDictionaryField. The constructor copies every value across, turning
 * dates into text, and the properties then just store and return them. Besides the Base members,
 * it keeps the data type with its size, precision and scale, and optional minimum and maximum
 * limits for sizes, dates and real numbers. It also keeps the input source and both the ID and the
 * name of the linked format and picklist.
 */
using System;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class DataDictionaryField : Base
    {
        private string dataType;
        private int size;
        private int precision;
        private int scale;
        private bool useMinMax;
        private int minSize;
        private int maxSize;
        private string minDate;
        private string maxDate;
        private double minReal;
        private double maxReal;
        private string inputSource;
        private Guid formatID;
        private string formatName;        
        private Guid picklistID;
        private string picklistName;

    /// <summary>
    /// The only constructor needs a source object, so code that builds this type has to convert
    /// from the server form.
    /// </summary>
    public DataDictionaryField(DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryField ddField)
    {
      this.DataType = ddField.DataType;
      // Dates become text through the parameterless ToString of their source type, so their format
      // follows that type's default. They are not parsed back here.
      this.DateCreated = ddField.DateCreated.ToString();
      this.DateModified = ddField.DateModified.ToString();
      this.Description = ddField.Description;
      this.FormatID = ddField.FormatID;
      this.FormatName = ddField.FormatName;
      this.ID = ddField.ID;
      this.InputSource = ddField.InputSource;
      // MinDate and MaxDate are converted the same way, and all limits are copied whatever
      // UseMinMax says.
      this.MaxDate = ddField.MaxDate.ToString();
      this.MaxReal = ddField.MaxReal;
      this.MaxSize = ddField.MaxSize;
      this.MinDate = ddField.MinDate.ToString();
      this.MinReal = ddField.MinReal;
      this.MinSize = ddField.MinSize;
      this.Name = ddField.Name;
      this.PicklistID = ddField.PicklistID;
      this.PicklistName = ddField.PicklistName;
      this.Precision = ddField.Precision;
      this.Scale = ddField.Scale;
      this.Size = ddField.Size;
      this.Timestamp = ddField.Timestamp;
      this.UseMinMax = ddField.UseMinMax;
    }
    
    [DataMember]
    public string DataType
    {
      get
      {
        return this.dataType;
      }
      set
      {
        this.dataType = value;
      }
    }
    
    [DataMember]
    public int Size
    {
      get
      {
        return this.size;
      }
      set
      {
        this.size = value;
      }
    }

    [DataMember]
    public int Precision
    {
      get
      {
        return this.precision;
      }
      set
      {
        this.precision = value;
      }
    }

    [DataMember]
    public int Scale
    {
      get
      {
        return this.scale;
      }
      set
      {
        this.scale = value;
      }
    }

    /// <summary>
    /// UseMinMax is a separate flag. No code here checks it against the limit values, or checks
    /// that a minimum is below its maximum.
    /// </summary>
    [DataMember]
    public bool UseMinMax
    {
      get
      {
        return this.useMinMax;
      }
      set
      {
        this.useMinMax = value;
      }
    }

    [DataMember]
    public int MinSize
    {
      get
      {
        return this.minSize;
      }
      set
      {
        this.minSize = value;
      }
    }

    [DataMember]
    public int MaxSize
    {
      get
      {
        return this.maxSize;
      }
      set
      {
        this.maxSize = value;
      }
    }

    [DataMember]
    public string MinDate
    {
      get
      {
        return this.minDate;
      }
      set
      {
        this.minDate = value;
      }
    }

    [DataMember]
    public string MaxDate
    {
      get
      {
        return this.maxDate;
      }
      set
      {
        this.maxDate = value;
      }
    }

    /// <summary>
    /// MinReal and MaxReal are doubles while MinSize and MaxSize are ints. Each value is read from
    /// the source property of the same name.
    /// </summary>
    [DataMember]
    public double MinReal
    {
      get
      {
        return this.minReal;
      }
      set
      {
        this.minReal = value;
      }
    }
    
    [DataMember]
    public double MaxReal
    {
      get
      {
        return this.maxReal;
      }
      set
      {
        this.maxReal = value;
      }
    }

    [DataMember]
    public string InputSource
    {
      get
      {
        return this.inputSource;
      }
      set
      {
        this.inputSource = value;
      }
    }

    /// <summary>
    /// FormatID and FormatName, like PicklistID and PicklistName, are copied separately from the
    /// source. Nothing here keeps an ID and its name in step if one is changed later.
    /// </summary>
    [DataMember]
    public Guid FormatID
    {
      get
      {
        return this.formatID;
      }
      set
      {
        this.formatID = value;
      }
    }

    [DataMember]
    public string FormatName
    {
      get
      {
        return this.formatName;
      }
      set
      {
        this.formatName = value;
      }
    }

    [DataMember]
    public Guid PicklistID
    {
      get
      {
        return this.picklistID;
      }
      set
      {
        this.picklistID = value;
      }
    }

    [DataMember]
    public string PicklistName
    {
      get
      {
        return this.picklistName;
      }
      set
      {
        this.picklistName = value;
      }
    }
  }
}

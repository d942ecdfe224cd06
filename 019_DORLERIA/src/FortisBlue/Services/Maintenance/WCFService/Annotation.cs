using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Services.Maintenance.WCFService
{
  /// <summary>
  /// A single annotation blob.
  /// </summary>
  [Serializable]
  [DataContract(Name = "Annotation", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
  [KnownType(typeof(AnnotationsFull))]
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  public class Annotation : IExtensibleDataObject, INotifyPropertyChanged
  {
    [NonSerialized]
    private ExtensionDataObject extensionDataField;

    [OptionalField]
    private byte[] DataField;

    [OptionalField]
    private Guid IDField;

    [OptionalField]
    private byte[] TimestampField;

    [Browsable(false)]
    public ExtensionDataObject ExtensionData
    {
      get { return extensionDataField; }
      set { extensionDataField = value; }
    }

    [DataMember]
    public byte[] Data
    {
      get { return DataField; }
      set
      {
        if (!ReferenceEquals(DataField, value))
        {
          DataField = value;
          RaisePropertyChanged("Data");
        }
      }
    }

    [DataMember]
    public Guid ID
    {
      get { return IDField; }
      set
      {
        if (!IDField.Equals(value))
        {
          IDField = value;
          RaisePropertyChanged("ID");
        }
      }
    }

    [DataMember]
    public byte[] Timestamp
    {
      get { return TimestampField; }
      set
      {
        if (!ReferenceEquals(TimestampField, value))
        {
          TimestampField = value;
          RaisePropertyChanged("Timestamp");
        }
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void RaisePropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = PropertyChanged;

      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }
  }

  /// <summary>
  /// An annotation together with its text and type.
  /// </summary>
  [Serializable]
  [DataContract(Name = "AnnotationsFull", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  public class AnnotationsFull : Annotation
  {
    [OptionalField]
    private string TextField;

    [OptionalField]
    private string TypeField;

    [DataMember]
    public string Text
    {
      get { return TextField; }
      set
      {
        if (!ReferenceEquals(TextField, value))
        {
          TextField = value;
          RaisePropertyChanged("Text");
        }
      }
    }

    [DataMember]
    public string Type
    {
      get { return TypeField; }
      set
      {
        if (!ReferenceEquals(TypeField, value))
        {
          TypeField = value;
          RaisePropertyChanged("Type");
        }
      }
    }
  }
}

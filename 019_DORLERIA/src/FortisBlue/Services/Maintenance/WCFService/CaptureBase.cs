using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Services.Maintenance.WCFService
{
  /// <summary>
  /// Common settings shared by all capture objects.
  /// </summary>
  [Serializable]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [KnownType(typeof(ImportInfo))]
  [KnownType(typeof(BatchImportInfo))]
  [KnownType(typeof(ImportDataAndDocsInfo))]
  [DebuggerStepThrough]
  [DataContract(Name = "CaptureBase", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
  public class CaptureBase : IExtensibleDataObject, INotifyPropertyChanged
  {
    [NonSerialized]
    private ExtensionDataObject extensionDataField;

    [OptionalField]
    private Guid DBIDField;

    [OptionalField]
    private Guid DestinationFolderOrInboxIDField;

    [OptionalField]
    private ImageEnhancementSettings ImageEnhancementSettingsField;

    [OptionalField]
    private OCRSettings OcrSettingsField;

    [OptionalField]
    private Guid TypeIDField;

    [OptionalField]
    private bool UseDataForSystemEnteredFieldsField;

    [Browsable(false)]
    public ExtensionDataObject ExtensionData
    {
      get { return extensionDataField; }
      set { extensionDataField = value; }
    }

    [DataMember]
    public Guid DBID
    {
      get { return DBIDField; }
      set
      {
        if (!DBIDField.Equals(value))
        {
          DBIDField = value;
          RaisePropertyChanged("DBID");
        }
      }
    }

    [DataMember]
    public Guid DestinationFolderOrInboxID
    {
      get { return DestinationFolderOrInboxIDField; }
      set
      {
        if (!DestinationFolderOrInboxIDField.Equals(value))
        {
          DestinationFolderOrInboxIDField = value;
          RaisePropertyChanged("DestinationFolderOrInboxID");
        }
      }
    }

    [DataMember]
    public ImageEnhancementSettings ImageEnhancementSettings
    {
      get { return ImageEnhancementSettingsField; }
      set
      {
        if (!ReferenceEquals(ImageEnhancementSettingsField, value))
        {
          ImageEnhancementSettingsField = value;
          RaisePropertyChanged("ImageEnhancementSettings");
        }
      }
    }

    [DataMember]
    public OCRSettings OcrSettings
    {
      get { return OcrSettingsField; }
      set
      {
        if (!ReferenceEquals(OcrSettingsField, value))
        {
          OcrSettingsField = value;
          RaisePropertyChanged("OcrSettings");
        }
      }
    }

    [DataMember]
    public Guid TypeID
    {
      get { return TypeIDField; }
      set
      {
        if (!TypeIDField.Equals(value))
        {
          TypeIDField = value;
          RaisePropertyChanged("TypeID");
        }
      }
    }

    [DataMember]
    public bool UseDataForSystemEnteredFields
    {
      get { return UseDataForSystemEnteredFieldsField; }
      set
      {
        if (!UseDataForSystemEnteredFieldsField.Equals(value))
        {
          UseDataForSystemEnteredFieldsField = value;
          RaisePropertyChanged("UseDataForSystemEnteredFields");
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
}

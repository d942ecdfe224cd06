using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Services.Maintenance.WCFService
{
  /// <summary>
  /// Image cleanup options applied during capture.
  /// </summary>
  [Serializable]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "ImageEnhancementSettings", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
  [DebuggerStepThrough]
  public class ImageEnhancementSettings : IExtensibleDataObject, INotifyPropertyChanged
  {
    [NonSerialized]
    private ExtensionDataObject extensionDataField;

    [OptionalField]
    private bool DeskewField;

    [OptionalField]
    private bool DespeckleField;

    [Browsable(false)]
    public ExtensionDataObject ExtensionData
    {
      get { return extensionDataField; }
      set { extensionDataField = value; }
    }

    [DataMember]
    public bool Deskew
    {
      get { return DeskewField; }
      set
      {
        if (!DeskewField.Equals(value))
        {
          DeskewField = value;
          RaisePropertyChanged("Deskew");
        }
      }
    }

    [DataMember]
    public bool Despeckle
    {
      get { return DespeckleField; }
      set
      {
        if (!DespeckleField.Equals(value))
        {
          DespeckleField = value;
          RaisePropertyChanged("Despeckle");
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

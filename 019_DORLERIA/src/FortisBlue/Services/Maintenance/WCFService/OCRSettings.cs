using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Services.Maintenance.WCFService
{
  /// <summary>
  /// OCR options applied during capture.
  /// </summary>
  [Serializable]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "OCRSettings", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
  [DebuggerStepThrough]
  public class OCRSettings : IExtensibleDataObject, INotifyPropertyChanged
  {
    [NonSerialized]
    private ExtensionDataObject extensionDataField;

    [Browsable(false)]
    public ExtensionDataObject ExtensionData
    {
      get { return extensionDataField; }
      set { extensionDataField = value; }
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

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Services.Maintenance.WCFService
{
  /// <summary>
  /// Barcode page separation options applied during capture.
  /// </summary>
  [Serializable]
  [DataContract(Name = "BarcodeSeperationSettings", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  public class BarcodeSeperationSettings : IExtensibleDataObject, INotifyPropertyChanged
  {
    [NonSerialized]
    private ExtensionDataObject extensionDataField;

    [OptionalField]
    private BarCodeType BarCodeTypeField;

    [OptionalField]
    private bool DeleteBarcodePageField;

    [Browsable(false)]
    public ExtensionDataObject ExtensionData
    {
      get { return extensionDataField; }
      set { extensionDataField = value; }
    }

    [DataMember]
    public BarCodeType BarCodeType
    {
      get { return BarCodeTypeField; }
      set
      {
        if (!BarCodeTypeField.Equals(value))
        {
          BarCodeTypeField = value;
          RaisePropertyChanged("BarCodeType");
        }
      }
    }

    [DataMember]
    public bool DeleteBarcodePage
    {
      get { return DeleteBarcodePageField; }
      set
      {
        if (!DeleteBarcodePageField.Equals(value))
        {
          DeleteBarcodePageField = value;
          RaisePropertyChanged("DeleteBarcodePage");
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

using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Services.Maintenance.WCFService
{
  /// <summary>
  /// The annotations of a single page.
  /// </summary>
  [Serializable]
  [DataContract(Name = "PageAnnotationsFull", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  public class PageAnnotationsFull : IExtensibleDataObject, INotifyPropertyChanged
  {
    [NonSerialized]
    private ExtensionDataObject extensionDataField;

    [OptionalField]
    private AnnotationsFull[] AnnotationsFullField;

    [OptionalField]
    private int PageField;

    [Browsable(false)]
    public ExtensionDataObject ExtensionData
    {
      get { return extensionDataField; }
      set { extensionDataField = value; }
    }

    [DataMember]
    public AnnotationsFull[] AnnotationsFull
    {
      get { return AnnotationsFullField; }
      set
      {
        if (!ReferenceEquals(AnnotationsFullField, value))
        {
          AnnotationsFullField = value;
          RaisePropertyChanged("AnnotationsFull");
        }
      }
    }

    [DataMember]
    public int Page
    {
      get { return PageField; }
      set
      {
        if (!PageField.Equals(value))
        {
          PageField = value;
          RaisePropertyChanged("Page");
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

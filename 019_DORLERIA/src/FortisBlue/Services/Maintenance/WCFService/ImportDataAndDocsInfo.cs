using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Services.Maintenance.WCFService
{
  /// <summary>
  /// Settings of a data and documents import.
  /// </summary>
  [Serializable]
  [DataContract(Name = "ImportDataAndDocsInfo", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
  [DebuggerStepThrough]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  public class ImportDataAndDocsInfo : CaptureBase
  {
    [OptionalField]
    private string DataFileField;

    [DataMember]
    public string DataFile
    {
      get { return DataFileField; }
      set
      {
        if (!ReferenceEquals(DataFileField, value))
        {
          DataFileField = value;
          RaisePropertyChanged("DataFile");
        }
      }
    }
  }
}

using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.Services.Maintenance.WCFService
{
  /// <summary>
  /// Settings of a batch import.
  /// </summary>
  [Serializable]
  [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
  [DataContract(Name = "BatchImportInfo", Namespace = "http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
  [DebuggerStepThrough]
  public class BatchImportInfo : ImportInfo
  {
    [OptionalField]
    private string BatchImportDescriptionField;

    [OptionalField]
    private string BatchImportNameField;

    [OptionalField]
    private string DateCreatedField;

    [OptionalField]
    private string DateModifiedField;

    [OptionalField]
    private bool DeleteFilesOnImportField;

    [OptionalField]
    private bool IsPathField;

    [OptionalField]
    private string PathOrDataFileField;

    [OptionalField]
    private string SearchPatternField;

    [OptionalField]
    private Guid TaskIDField;

    [OptionalField]
    private TaskSchedule TaskScheduleField;

    [OptionalField]
    private byte[] TimeStampField;

    [DataMember]
    public string BatchImportDescription
    {
      get { return BatchImportDescriptionField; }
      set
      {
        if (!ReferenceEquals(BatchImportDescriptionField, value))
        {
          BatchImportDescriptionField = value;
          RaisePropertyChanged("BatchImportDescription");
        }
      }
    }

    [DataMember]
    public string BatchImportName
    {
      get { return BatchImportNameField; }
      set
      {
        if (!ReferenceEquals(BatchImportNameField, value))
        {
          BatchImportNameField = value;
          RaisePropertyChanged("BatchImportName");
        }
      }
    }

    [DataMember]
    public string DateCreated
    {
      get { return DateCreatedField; }
      set
      {
        if (!ReferenceEquals(DateCreatedField, value))
        {
          DateCreatedField = value;
          RaisePropertyChanged("DateCreated");
        }
      }
    }

    [DataMember]
    public string DateModified
    {
      get { return DateModifiedField; }
      set
      {
        if (!ReferenceEquals(DateModifiedField, value))
        {
          DateModifiedField = value;
          RaisePropertyChanged("DateModified");
        }
      }
    }

    [DataMember]
    public bool DeleteFilesOnImport
    {
      get { return DeleteFilesOnImportField; }
      set
      {
        if (!DeleteFilesOnImportField.Equals(value))
        {
          DeleteFilesOnImportField = value;
          RaisePropertyChanged("DeleteFilesOnImport");
        }
      }
    }

    [DataMember]
    public bool IsPath
    {
      get { return IsPathField; }
      set
      {
        if (!IsPathField.Equals(value))
        {
          IsPathField = value;
          RaisePropertyChanged("IsPath");
        }
      }
    }

    [DataMember]
    public string PathOrDataFile
    {
      get { return PathOrDataFileField; }
      set
      {
        if (!ReferenceEquals(PathOrDataFileField, value))
        {
          PathOrDataFileField = value;
          RaisePropertyChanged("PathOrDataFile");
        }
      }
    }

    [DataMember]
    public string SearchPattern
    {
      get { return SearchPatternField; }
      set
      {
        if (!ReferenceEquals(SearchPatternField, value))
        {
          SearchPatternField = value;
          RaisePropertyChanged("SearchPattern");
        }
      }
    }

    [DataMember]
    public Guid TaskID
    {
      get { return TaskIDField; }
      set
      {
        if (!TaskIDField.Equals(value))
        {
          TaskIDField = value;
          RaisePropertyChanged("TaskID");
        }
      }
    }

    [DataMember]
    public TaskSchedule TaskSchedule
    {
      get { return TaskScheduleField; }
      set
      {
        if (!ReferenceEquals(TaskScheduleField, value))
        {
          TaskScheduleField = value;
          RaisePropertyChanged("TaskSchedule");
        }
      }
    }

    [DataMember]
    public byte[] TimeStamp
    {
      get { return TimeStampField; }
      set
      {
        if (!ReferenceEquals(TimeStampField, value))
        {
          TimeStampField = value;
          RaisePropertyChanged("TimeStamp");
        }
      }
    }
  }
}

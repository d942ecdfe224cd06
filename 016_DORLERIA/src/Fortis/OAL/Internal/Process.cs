/*
 * Maps workflow processes onto folder containers that sit directly under one fixed root container,
 * and converts them to and from the server data contracts. ProcessFactory is a lazily created
 * singleton that hands out Process objects loaded by ID. Listing reads the root's folder list and
 * turns each child folder into a Process contract with its task schedule. Creation adds a child
 * folder under the root, then submits or deletes a schedule keyed by the new folder's ID. If the
 * root cannot be loaded, a root row is inserted and then loaded again through the factory.
 */
namespace DORLERIA.Fortis.OAL.Internal
{
  using System;
   
  using DORLERIA.FortisBlue.Server.DataContracts;
  using ObjectAccessLayer;
 
  
  /// <summary>
  /// Summary description for ProcessFactory.
  /// </summary>
  public class ProcessFactory : BaseFactory
  {
    /// <summary>
    /// Double-checked locking: the unlocked test skips the lock once the instance exists, and the
    /// second test inside the lock stops two racing threads from each building one. The field is
    /// volatile so other threads see the finished instance.
    /// </summary>
    public static ProcessFactory GetFactory()
    {                   
      if( _factory == null ) 
      {
        lock( syncRoot ) 
        {
          if( _factory == null ) 
          {
            _factory = new ProcessFactory();
          }
        }
      }
      return _factory;
    }

    public Process GetProcess( Database db, Guid id )
    {   
      Process process = (Process) this.GetObject( db, id );     
      return process;
    }

    /// <summary>
    /// Overrides the base factory hook to build a Process bound to the given database and load its
    /// state for the ID through EstablishObject.
    /// </summary>
    protected override object CreateObject( Database db, Guid id )
    {                  
      Process p = new Process( db );
      p.EstablishObject(id);
      return p;
    }

    /// <summary>
    /// Private constructor
    /// </summary>
    private ProcessFactory()
    {      
    }

    private static volatile ProcessFactory _factory = null;
    private static object syncRoot = new Object();
  }

	/// <summary>
	/// Summary description for Process.
	/// </summary>
	public class Process : Folder
	{
    /// <summary>
    /// Fixed ID of the root process container, shared by the factory lookup, folder creation and
    /// root insertion below.
    /// </summary>
    internal static Guid rootID = new Guid("28755ae5-20ee-4e29-b11e-7e0e5189733a");
    private const string rootName = "Root Process";

    public Process(Database db,  Guid id) : base(db, id)
    {      
    }

    public Process(Database db) : base(db)
    {
    }
	
    public DORLERIA.FortisBlue.Server.DataContracts.Process[] GetProcesses()
    {
      Process rootProcess = GetRootProcess();
      DORLERIA.FortisBlue.Server.DataContracts.Folder[] contents = rootProcess.GetFolderList();

      // Sizes the result from the child folders of the first entry in the root's folder list and
      // fills it in the same order. For example, three child folders give a three-element array
      // with indexes 0 to 2.
      DORLERIA.FortisBlue.Server.DataContracts.Process[] processes = new DORLERIA.FortisBlue.Server.DataContracts.Process[contents[0].ChildFolders.Length];
      int i = 0;
      foreach (DORLERIA.FortisBlue.Server.DataContracts.Folder folder in contents[0].ChildFolders)
      {
        DORLERIA.FortisBlue.Server.DataContracts.Container container = folder;
        processes[i] = processFromContainer(container);
        i++;
      }
      return processes;
    }

    private DORLERIA.FortisBlue.Server.DataContracts.Process processFromContainer(DORLERIA.FortisBlue.Server.DataContracts.Container container)
    {
      DORLERIA.FortisBlue.Server.DataContracts.Process process = new DORLERIA.FortisBlue.Server.DataContracts.Process();
      process.ID = container.ID;
      process.Name = container.Name;
      process.DateCreated = container.DateCreated;
      process.DateModified = container.DateModified;
      process.SecurityPolicyID = container.SecurityPolicyID;
      process.SecurityPolicyName = container.SecurityPolicyName;
      process.Description = container.Description;
      process.Timestamp = container.Timestamp;
      process.ActiveProcess = container.ActiveProcess;
      // The schedule is looked up by the container ID, the same key CreateProcess uses when it
      // submits a schedule.
      process.TaskSchedule = TaskScheduler.GetTaskSchedule(container.ID);
      return process;
    }

    public Guid CreateProcess(DORLERIA.FortisBlue.Server.DataContracts.Process process)
    {
      // Runs the workflow licence check before any container is created.
      DORLERIA.FortisBlue.LicenseManager.HasWorkflow();

      Folder root = FolderFactory.GetFactory().GetFolder( DB, rootID );
      ContainerProperties contProps = new ContainerProperties();
      contProps.ContainerName = process.Name;
      contProps.Description = process.Description;
      contProps.InitialStorageLocation = process.StorageLocation;
      contProps.SecPolicyID = process.SecurityPolicyID;
      contProps.TypeID = Guid.Empty;
      contProps.ContainerClose = false;
      contProps.ProjectContainer = false;
      contProps.InheritACL = true;
      contProps.GlobalVariableID = Guid.Empty;
      contProps.ActiveProcess = process.ActiveProcess;
      // The new process is created as a child of the root folder, which is loaded through
      // FolderFactory rather than ProcessFactory, and its returned ID becomes the process ID.
      Guid processId = root.CreateFolder(contProps, true);
      if (process.TaskSchedule != null)
      {
        // A submit action stamps the schedule with the new process ID and name plus fixed command
        // and type values before it is stored. A delete action removes any schedule keyed by that
        // ID. Other actions leave schedules untouched.
        switch (process.TaskSchedule.Action)
        {
          case enScheduleAction.submit:
            process.TaskSchedule.TaskID = processId;
            process.TaskSchedule.Name = process.Name;
            process.TaskSchedule.CommandSwitch = enScheduleCommandSwitch.dse;
            process.TaskSchedule.TaskType = "Workflow Process";
            TaskScheduler.CreateTaskSchedule(process.TaskSchedule, null);
            break;
          case enScheduleAction.delete:
            TaskScheduler.DeleteTaskSchedule(processId);
            break;
        }
      }
      return processId;
    }

    public DORLERIA.FortisBlue.Server.DataContracts.Process GetProcess()
    {
      DORLERIA.FortisBlue.LicenseManager.HasWorkflow();

      // Both the object's View permission and the type view test must pass, or a localized
      // NoViewPerm exception is thrown before any data is read.
      if (!this.HasPermission(ACL.Permission.View) || !TestTypeViewPermission())
      {
        throw new OALSafeException(rsMgr.GetText( "NoViewPerm"));
      }

      DORLERIA.FortisBlue.Server.DataContracts.Process process = new DORLERIA.FortisBlue.Server.DataContracts.Process();      
      setContainerInfo(process, true);
      process.TaskSchedule = TaskScheduler.GetTaskSchedule(process.ID);
      return process;
    }

    public void AuditProcessEvent( DORLERIA.FortisBlue.Server.DataContracts.AuditEvent eventType )
    {
      this.AuditDBEvent( ObjectTypes.process, GetPath(), eventType );
    }

    #region GetRootProcess
    private Process GetRootProcess()
    {
      // Any exception while loading the root is treated as a missing root, and the root is then
      // created.
      try
      {
        Process obj = ProcessFactory.GetFactory().GetProcess(DB, rootID);
        return obj;
      }
      catch (Exception)
      {
        return MakeRootProcess();
      }
    }
    #endregion

    #region makeRootProcess
    private Process MakeRootProcess()
    {
      Rowver rv = new Rowver();

      DateTime effDt, now;
      now = effDt = DateTime.UtcNow;
      // Builds the root row in the typed dataset with the fixed ID, the root name, a new row
      // version, both creation and effective dates set to the current UTC time, and empty GUIDs
      // for its references.
      ContainerDS.FTBContainerRow rootRow = typedDS.FTBContainer.AddFTBContainerRow(rootID, Guid.Empty, Guid.Empty,
        Guid.Empty,
        0, false, rootName, (byte[])rv,
        "", Guid.Empty, now, effDt, DateTime.MinValue, "",
        Guid.Empty, Guid.Empty, false);

      // Set the nullable columns to null.
      rootRow[typedDS.FTBContainer.StorageIDColumn.Ordinal] = System.DBNull.Value;
      rootRow[typedDS.FTBContainer.DateDeletedColumn.Ordinal] = System.DBNull.Value;

      int rv1 = InsertDataTableRecords(new System.Data.DataTable[] { typedDS.FTBContainer })[0]; //insert the Root		   
      // The inserted root is reloaded through the factory, so callers get the same kind of loaded
      // object as on the normal path.
      return ProcessFactory.GetFactory().GetProcess(DB, rootID); //satisfy the factory);
    }
    #endregion
  }
}

/*
 * Maps storage locations to rows of the FTBStorage table, with each Storage object holding one
 * row's ID, volume label and path. A row is loaded by ID at construction or found by path, created
 * when a path is unknown, and rewritten on update. Labels come from the path: the Windows volume
 * name for a drive-letter path, or the share name for a UNC path. Database access goes through the
 * inherited GetRow, GetID, InsertDataTableRecords and UpdateDataTableRecords helpers on one typed
 * dataset, which insert and update clear before adding their row.
 */
#region Imports

using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using ObjectAccessLayer;


#endregion


namespace DORLERIA.Fortis.OAL.Internal
{
	public class Storage : ObjectBase
	{
		/// <summary>
		/// Win32 call used by GetVolumeLabel to read a drive's volume name.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("kernel32.dll")]
		private static extern long GetVolumeInformation(string PathName, System.Text.StringBuilder VolumeNameBuffer, uint VolumeNameSize,
			ref uint VolumeSerialNumber, ref uint MaximumComponentLength, ref uint FileSystemFlags, System.Text.StringBuilder FileSystemNameBuffer,
			uint FileSystemNameSize);

		#region Privates

		private StorageDS typedDS;
		private string volumeLabel;
		private string storagePath;

		#region ctors

		/// <summary>
		/// With Guid.Empty nothing is loaded, leaving the object ready for CreateStorageLocation,
		/// GetStorageID or GetIDFromPath.
		/// </summary>
		private Storage(Database db, Guid id, StorageDS storageDS)
			: base(db, storageDS)
		{
			typedDS = storageDS;
			if (id != Guid.Empty)
			{
				EstablishObject(id);
			}
		}

		internal Storage(Database db, Guid id)
			: this(db, id, new StorageDS())
		{
		}

		#endregion ctors



		#region Main Methods


		#region EstablishObject(Guid id)

		private void EstablishObject(Guid id)
		{
			DataColumn[] columns = new DataColumn[] { typedDS.FTBStorage.StorageIDColumn, typedDS.FTBStorage.VolumeLabelColumn,
				typedDS.FTBStorage.StoragePathColumn };
			// Fields are read in the order of the columns array; with no match or fewer than three
			// fields, ObjectID and the fields keep their previous values.
			object[] row = GetRow(typedDS.FTBStorage, columns, typedDS.FTBStorage.StorageIDColumn, FormatLiteral(id));
			const int FIELDCOUNT = 3; // Storage ID, label, path
			if (row != null && row.Length >= FIELDCOUNT)
			{
				ObjectID = ((Guid)row[0]);
				volumeLabel = (string)row[1];
				storagePath = (string)row[2];
			}
		}

		#endregion

		internal Guid GetIDFromPath(string path)
		{
			// With no column list, the row is read as ID, label and path at indexes 0 to 2; no
			// match returns Guid.Empty and leaves the object unchanged.
			object[] row = GetRow(typedDS.FTBStorage, null, typedDS.FTBStorage.StoragePathColumn, FormatLiteral(path));
			if (row == null)
				return Guid.Empty;
			ObjectID = (Guid)row[0];
			volumeLabel = (string)row[1];
			storagePath = (string)row[2];
			return ObjectID;
		}

		#region GetVolumeLabel(string path)

		/// <summary>
		///     Returns the label of the storage volume based on the physical path of the storage.  For local storage partitions,
		///     this will return the assigned volume name of the drive designated in the path.  For network resources, this
		///     will return the share name from the UNC path, when available.
		/// </summary>
		/// <param name="path">Physical storage path.</param>
		/// <returns>Label of the storage volume.</returns>
		private string GetVolumeLabel(string path)
		{
			// Get the name of each physical partition.
			if (path.Substring(1, 2) == ":\\")
			{
				// Drive letter specifed
				string pathRoot = path.Substring(0, 3);
				UInt32 dummy1 = 0;
				UInt32 dummy2 = 0;
				System.Text.StringBuilder volumeName = new System.Text.StringBuilder(256);
				UInt32 dummy3 = 0;
				System.Text.StringBuilder systemName = new System.Text.StringBuilder(256);
				// Only the volume name is kept; serial number, component length, flags and
				// file-system name are discarded. Example: "D:\Data" queries the root "D:\".
				GetVolumeInformation(pathRoot,
				volumeName, (UInt32)volumeName.Capacity,
				ref dummy1, ref dummy2, ref dummy3, systemName, (UInt32)systemName.Capacity);
				return volumeName.ToString();
			}
			else if (path.Substring(0, 2) == @"\\")
			{
				// UNC Path
				string tempString = path.Substring(2, path.Length - 2);
				// Example: "\\server\share\dir" leaves "server\share\dir", then "share\dir", and
				// returns "share"; "\\server" returns "" and "\\server\share" returns "share".
				int backSlashIndex = tempString.IndexOf('\\');
				if (backSlashIndex == -1) return "";
				backSlashIndex++;
				string tempString2 = tempString.Substring(backSlashIndex, tempString.Length - backSlashIndex);
				int backSlashIndex2 = tempString2.IndexOf('\\');
				if (backSlashIndex2 == -1) return tempString2;
				return tempString2.Substring(0, backSlashIndex2);
			}

			// Relative or other path forms get an empty label.
			return "";		// not supported type
		}

		#endregion

		internal Guid CreateStorageLocation(string path)
		{
			Guid id = Guid.NewGuid();
			return CreateStorageLocation(id, path);
		}

		internal Guid CreateStorageLocation(Guid storageID, string path)
		{
			// An existing ID is returned as is, without touching that row or this object's fields.
			Guid id = GetID(typedDS.FTBStorage, typedDS.FTBStorage.StorageIDColumn, typedDS.FTBStorage.StorageIDColumn, FormatLiteral(storageID));
			if (id != Guid.Empty)
			{
				// Storage ID already exists
				return storageID;
			}

			ObjectID = storageID;
			storagePath = path;
			volumeLabel = GetVolumeLabel(path);
			// Clearing first makes the new row the only one the insert sees.
			typedDS.Clear();
			typedDS.FTBStorage.AddFTBStorageRow(ObjectID, volumeLabel, storagePath);
			int[] rowCounts = InsertDataTableRecords(new DataTable[] { typedDS.FTBStorage });
			// Success means exactly one inserted row; otherwise Guid.Empty is returned although
			// ObjectID, path and label were already set.
			if (rowCounts[0] == 1)
			{
				return ObjectID;
			}

			return Guid.Empty;
		}

		internal Guid GetStorageID(string storagePath)
		{
			// Get the ID of the storage based on its physical path.  Add the storage path 
			// if it does not exist.
			Guid storageId = GetID(typedDS.FTBStorage, typedDS.FTBStorage.StorageIDColumn, typedDS.FTBStorage.StoragePathColumn, FormatLiteral(storagePath));
			// Unknown paths get a new random ID through CreateStorageLocation.
			if (storageId != Guid.Empty)
				return storageId;

			return CreateStorageLocation(storagePath);
		}


		#region UpdateStorageLocation

		internal void UpdateStorageLocation(string path)
		{
			// Update the storage volume label and physical path
			storagePath = path;
			typedDS.Clear();
			StorageDS.FTBStorageRow storageRow = typedDS.FTBStorage.AddFTBStorageRow(ObjectID, volumeLabel, storagePath);
			// Accepting the added row marks it Unchanged, so the two assignments below make it
			// Modified and the update writes only label and path, keyed on StorageID; ObjectID
			// must already be set.
			typedDS.FTBStorage.AcceptChanges();
			storageRow.VolumeLabel = GetVolumeLabel(storagePath);
			storageRow.StoragePath = storagePath;
			DataTable[] dataTables = new DataTable[] { typedDS.FTBStorage };
			string[] tableNames = new string[] { typedDS.FTBStorage.TableName };
			DataColumn[] dataColumnsIncl = new DataColumn[] { typedDS.FTBStorage.VolumeLabelColumn, typedDS.FTBStorage.StoragePathColumn };
			DataColumn[] dataColumnsKey = new DataColumn[] { typedDS.FTBStorage.StorageIDColumn };
			UpdateDataTableRecords(dataTables, tableNames, dataColumnsIncl, dataColumnsKey);
		}

		#endregion


		#endregion



		#region Members

		public string Path
		{
			get { return storagePath; }
		}

		public string FullPath
		{
			// Label and path joined by a semicolon, e.g. "Data;D:\Files".
			get { return volumeLabel + ";" + storagePath; }
		}

		#endregion


		#endregion
	}


	/// <summary>
	/// Pairs an old and new file name with two IDs, set together by the constructor.
	/// </summary>
	public struct CopyFilesStruct
	{
		public Guid dbID;
		public Guid typeID;
		public string oldFile;
		public string newFile;
		public CopyFilesStruct(string fold, string fnew, Guid dbid, Guid typeid)
		{
			oldFile = fold;
			newFile = fnew;
			dbID = dbid;
			typeID = typeid;
		}
	}
}

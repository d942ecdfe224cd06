/*
 * Writes timestamped text lines to .log files, one per application name, with size-based rotation
 * and a fallback to uniquely named files. The two-argument LogError writes into the default
 * directory that the constructor builds from Settings. The other overloads take a directory, and
 * the four-argument one sends the same message through LogErrorWrite to the primary log and to one
 * log per monitoring task. Each write first asks IsFileOpen whether the log is locked; a locked
 * log or any failure sends the message to a new GUID-named file, and the LogError methods swallow
 * their errors so they never throw. GetBaseDirectory stands apart and only derives the application
 * folder.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

// Description: Debug output utilities.

public class DebugOut
{
	/// <summary>
	/// Default log directory set by the constructor. It ends in a backslash, so the two-argument
	/// LogError appends the file name directly, while the other overloads take their own directory
	/// and insert the backslash themselves.
	/// </summary>
	private string strLogPath = "";

	// Purpose:Constructor. Sets default log path
	// Input: None
	// Output: None

	public DebugOut() {
		Settings s = new Settings();
		s.GetGeneral("");
		// The log path is the base data directory from Settings followed by \Data\Logs\.
		strLogPath = s.GetBaseDataDirectory() + @"\Data\Logs\";
	}

	/// <summary>
	///     Gets the base directory for processing.
	/// </summary>
	public string GetBaseDirectory()
	{
		// Example: a base directory of C:\App\bin\ ends with \bin\ (compared case-insensitively),
		// loses its last four characters to become C:\App\, and the trim then returns C:\App. Any
		// other base directory only loses its trailing backslashes.
		string baseDir = AppDomain.CurrentDomain.BaseDirectory;
		if (baseDir.ToLower().EndsWith(@"\bin\"))
		{
			baseDir = baseDir.Remove(baseDir.Length - 4, 4);
		}
		return baseDir.TrimEnd('\\');
	}

	// Purpose:Writes to an existing, or new log file in the default log path.
	// Input: string strMessage, string strApplication
	// Output: None

	public void LogError(string strMessage, string strApplication) {
		FileStream f = null;
		StreamWriter w = null;

		try	{
			// Creates the whole directory chain if it is missing, so the first write into a fresh
			// data directory can succeed.
			if (!Directory.Exists(strLogPath))	{
				Directory.CreateDirectory(strLogPath);
			}

			// When the main log is locked by another handle, the message goes to a new GUID-named
			// side file instead, so the write does not wait on the lock.
			if (!IsFileOpen(strLogPath + strApplication + ".log")) {
				if (File.Exists(strLogPath + strApplication + ".log")) {
					FileInfo fiByteSize = new FileInfo(strLogPath + @"\" + strApplication + ".log");
					// Rotation: once the log reaches 1048576 bytes (1 MiB), it is copied to a name
					// stamped with month, day, year, hour, minute and second and then deleted, so
					// the append below starts a fresh file.
					if (fiByteSize.Length >= 1048576) {
						File.Copy(strLogPath + strApplication + ".log", strLogPath + @"\" + strApplication + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "-" + DateTime.Now.Year + "-" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second + ".log");
						File.Delete(strLogPath + strApplication + ".log");
					}
				}

				f = new FileStream(strLogPath + strApplication + ".log", FileMode.Append, FileAccess.Write);
				w = new StreamWriter(f);

				// The line format is month\day\year hour:minute:second,message with unpadded
				// parts, so a time of 9:05:03 is written as 9:5:3.
				string s = DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + strMessage;
				w.WriteLine(s);
				w.Close();
				f.Close();
			} else {
				Guid g = Guid.NewGuid();
				string sGUID = g.ToString();

				f = new FileStream(strLogPath + strApplication + "-" + sGUID + ".log", FileMode.Append, FileAccess.Write);
				w = new StreamWriter(f);

				string s = DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + strMessage;
				w.WriteLine(s);
				w.Close();
				f.Close();
			}
		}
		catch {
			// Any failure above, including a failed rotation, falls back to a fresh GUID-named
			// file. If even that fails, the message is dropped silently.
			try	{
				Guid g = Guid.NewGuid();
				string sGUID = g.ToString();

				f = new FileStream(strLogPath + strApplication + "-" + sGUID + ".log", FileMode.Append, FileAccess.Write);
				w = new StreamWriter(f);

				string s = DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + strMessage;
				w.WriteLine(s);
				w.Close();
				f.Close();
			} catch {}
		}
	}

	// Purpose:Writes to an existing, or new log file.
	// Input: string strMessage, string strApplication, string strLogPath
	// Output: None

	public void LogError(string strMessage, string strApplication, string strLogPath) {
		// Same steps as the two-argument overload, except that the directory comes from the caller
		// and a backslash is inserted between it and the file name.
		FileStream f = null;
		StreamWriter w = null;

		try	{
			if (!Directory.Exists(strLogPath)) {
				Directory.CreateDirectory(strLogPath);
			}

			if (!IsFileOpen(strLogPath + @"\" + strApplication + ".log")) {
				if (File.Exists(strLogPath + @"\" + strApplication + ".log")) {
					FileInfo fiByteSize = new FileInfo(strLogPath + @"\" + strApplication + ".log");
					if (fiByteSize.Length >= 1048576) {
						File.Copy(strLogPath + @"\" + strApplication + ".log", strLogPath + @"\" + strApplication + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "-" + DateTime.Now.Year + "-" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second + ".log");
						File.Delete(strLogPath + @"\" + strApplication + ".log");
					}
				}

				f = new FileStream(strLogPath + @"\" + strApplication + ".log", FileMode.Append, FileAccess.Write);
				w = new StreamWriter(f);

				string s = DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + strMessage;
				w.WriteLine(s);
				w.Close();
				f.Close();
			} else {
				Guid g = Guid.NewGuid();
				string sGUID = g.ToString();

				f = new FileStream(strLogPath + @"\" + strApplication + "-" + sGUID + ".log", FileMode.Append, FileAccess.Write);
				w = new StreamWriter(f);

				string s = DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + strMessage;
				w.WriteLine(s);
				w.Close();
				f.Close();
			}
		} catch	{
			try	{
				Guid g = Guid.NewGuid();
				string sGUID = g.ToString();

				f = new FileStream(strLogPath + @"\" + strApplication + "-" + sGUID + ".log", FileMode.Append, FileAccess.Write);
				w = new StreamWriter(f);

				string s = DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + strMessage;
				w.WriteLine(s);
				w.Close();
				f.Close();
			} catch	{}
		}
	}


	// Purpose:Writes to an existing, or new log file.
	// Input: string strMessage, string strApplication, string strLogPath, ArrayList alAdditionalLogs
	// Output: None

	public void LogError(string strMessage, string strApplication, string strLogPath, System.Collections.ArrayList alAdditionalLogs) {
		int i = 0;

		// The loop needs alAdditionalLogs to hold MonitoringTask items. A null list or an item of
		// another type throws into the empty catch after the primary log has been written, which
		// skips the remaining logs.
		try {
			//Write to primary log
			LogErrorWrite(strMessage, strApplication, strLogPath);

			//Write to additional logs if any exist. (Additional logs are created on a per-transaction basis, multiple transactions can be writing to the same .log so a different .log needs to be created for each transaction)
			for (i = 0; i <= alAdditionalLogs.Count - 1; i++) {
				// Each entry's strGUID is appended to the application name, so each task writes to
				// its own application-strGUID.log in the same directory and goes through the same
				// lock check and rotation.
				LogErrorWrite(strMessage, strApplication + "-" + ((MonitoringTask)alAdditionalLogs[i]).strGUID, strLogPath);
			}
		} catch {}
	}

	// Purpose:Writes to an existing, or new log file.
	// Input: string strMessage, string strLogName, string strLogPath
	// Output: None

	private void LogErrorWrite(string strMessage, string strLogName, string strLogPath) {
		FileStream f = null;
		StreamWriter w = null;
		bool blnFileOpen = false;
		int intRetryCount = 0;

		try {
			if (!Directory.Exists(strLogPath)) {
				Directory.CreateDirectory(strLogPath);
			}

			// Checks the lock up to 11 times (counts 0 through 10) back to back, with no wait
			// between checks. The loop stops at the first check that finds the file free, so
			// blnFileOpen stays true only if all 11 checks found it locked.
			for (intRetryCount = 0; intRetryCount <= 10; intRetryCount++) {
				if (IsFileOpen(strLogPath + @"\" + strLogName + ".log")) {
					blnFileOpen = true;
				} else {
					blnFileOpen = false;
					break;
				}
			}

			if (!blnFileOpen) {
				if (File.Exists(strLogPath + @"\" + strLogName + ".log")) {
					FileInfo fiByteSize = new FileInfo(strLogPath + @"\" + strLogName + ".log");
					if (fiByteSize.Length >= 1048576) {
						File.Copy(strLogPath + @"\" + strLogName + ".log", strLogPath + @"\" + strLogName + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + "-" + DateTime.Now.Year + "-" + DateTime.Now.Hour + "-" + DateTime.Now.Minute + "-" + DateTime.Now.Second + ".log");
						File.Delete(strLogPath + @"\" + strLogName + ".log");
					}
				}

				f = new FileStream(strLogPath + @"\" + strLogName + ".log", FileMode.Append, FileAccess.Write);
				w = new StreamWriter(f);

				string s = DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + strMessage;
				w.WriteLine(s);
				w.Close();
				f.Close();
				f = null;
				w = null;
			} else {
				Guid g = Guid.NewGuid();
				string sGUID = g.ToString();

				f = new FileStream(strLogPath + @"\" + strLogName + "-" + sGUID + ".log", FileMode.Append, FileAccess.Write);
				w = new StreamWriter(f);

				string s = DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + strMessage;
				w.WriteLine(s);
				w.Close();
				f.Close();
				f = null;
				w = null;
			}
		} catch {
			// Same GUID-file fallback as the public overloads; a failure here is swallowed.
			try {
				Guid g = Guid.NewGuid();
				string sGUID = g.ToString();

				f = new FileStream(strLogPath + @"\" + strLogName + "-" + sGUID + ".log", FileMode.Append, FileAccess.Write);
				w = new StreamWriter(f);

				string s = DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + strMessage;
				w.WriteLine(s);
				w.Close();
				f.Close();
				f = null;
				w = null;
			} catch {}
		}
	}

	// Purpose:Checks to see if a file is already open.
	// Input: string strFilename
	// Output: boolean

	private bool IsFileOpen(string strFilename)
	{
		FileStream fsTest = null;
		try
		{
			// A missing file counts as not open. Any exception from the open, such as denied
			// access or a bad path, is also reported as open, which sends callers to the GUID side
			// file.
			if (File.Exists(strFilename))
			{
				// FileShare.None fails while any other handle holds the file, so this open is the
				// lock test. The file is closed at once so the caller can open it.
				fsTest = File.Open(strFilename, FileMode.Open, FileAccess.Read, FileShare.None);
				fsTest.Close();
			}
			return false;
		}
		catch
		{
			return true;
		}
	}
}

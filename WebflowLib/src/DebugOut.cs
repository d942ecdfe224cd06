using System;
using System.IO;
using System.Net;
using System.Net.Mail;

// Description: Debug output utilities of the Webflow programs: log files with an indent level,
// and the error e-mail of the Webflow Windows service.

public class DebugOut
{
	/// <summary>
	/// Default folder for the two-argument LogError: the general settings' LogPath, else
	/// "<base directory>\Logs\".
	/// </summary>
	private string strLogPath = "";
	private int iIndentLevel = 0;

	public DebugOut() {
		Settings s = new Settings();
		strLogPath = s.GetGeneral().strLogPath;
		if (string.IsNullOrEmpty(strLogPath)) {
			strLogPath = s.GetBaseDirectory() + "\\" + "Logs" + "\\";
		}
	}

	public string GetLogPath() {
		return strLogPath;
	}

	public void Indent(int iLevels) {
		iIndentLevel += iLevels;
	}

	public void UnIndent(int iLevels) {
		iIndentLevel = Math.Max(0, iIndentLevel - iLevels);
	}

	public int GetIndentLevel() {
		return iIndentLevel;
	}

	public void ResetIndent() {
		iIndentLevel = 0;
	}

	// Purpose:Writes to an existing, or new log file in the default log path.
	public void LogError(string strMessage, string strApplication) {
		LogError(strMessage, strApplication, strLogPath, true);
	}

	// Purpose:Writes to an existing, or new log file.
	public void LogError(string strMessage, string strApplication, string strPath) {
		LogError(strMessage, strApplication, strPath, true);
	}

	// Purpose:Writes the message, indented by the current level, to <strPath><strApplication>.log.
	// With bLimitSize a log of 1 MB or more is first renamed with a time stamp. Logging never
	// throws to the caller.
	public void LogError(string strMessage, string strApplication, string strPath, bool bLimitSize) {
		try {
			if (!strPath.EndsWith("\\") && !strPath.EndsWith("/")) {
				strPath += "\\";
			}
			if (!Directory.Exists(strPath)) {
				Directory.CreateDirectory(strPath);
			}
			string strFile = strPath + strApplication + ".log";
			if (bLimitSize && File.Exists(strFile) && new FileInfo(strFile).Length >= 1048576) {
				File.Move(strFile, strPath + strApplication + "-" + DateTime.Now.ToString("M-d-yyyy-H-m-s") + ".log");
			}
			using (StreamWriter w = new StreamWriter(strFile, true)) {
				w.WriteLine(DateTime.Now.Month + @"\" + DateTime.Now.Day + @"\" + DateTime.Now.Year + " " + DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "," + new string('\t', iIndentLevel) + strMessage);
			}
		} catch {}
	}

	// Purpose:Sends an error to the addresses of the service settings (EmailErrors "True") through
	// the SMTP server of the general settings; with AttachServiceLog the service log is attached.
	public void SendErrorEmail(string strMessage, string strDetail) {
		try {
			Settings s = new Settings();
			ServiceSettings service = s.GetService();
			if (service.strEmailErrors.ToLower() != "true" || service.strEmailErrorsSMTPTo == "") {
				return;
			}
			GeneralSettings general = s.GetGeneral();
			using (MailMessage mail = new MailMessage()) {
				mail.From = new MailAddress(service.strEmailErrorsSMTPFrom);
				mail.To.Add(service.strEmailErrorsSMTPTo.Replace(";", ","));
				if (service.strEmailErrorsSMTPCC != "") mail.CC.Add(service.strEmailErrorsSMTPCC.Replace(";", ","));
				if (service.strEmailErrorsSMTPBCC != "") mail.Bcc.Add(service.strEmailErrorsSMTPBCC.Replace(";", ","));
				mail.Subject = "Webflow Service Error on " + Environment.MachineName;
				mail.Body = strMessage + Environment.NewLine + Environment.NewLine + strDetail;
				string strServiceLog = strLogPath + "WebflowWindowsService.log";
				if (service.strAttachServiceLog.ToLower() == "true" && File.Exists(strServiceLog)) {
					mail.Attachments.Add(new Attachment(strServiceLog));
				}
				SmtpClient smtp = new SmtpClient(general.strSMTPServer);
				smtp.EnableSsl = general.strSMTPUseSSL.ToLower() == "true";
				if (general.strSMTPUser != "") {
					smtp.Credentials = new NetworkCredential(general.strSMTPUser, general.strSMTPPassword);
				}
				smtp.Send(mail);
			}
		} catch (Exception e) {
			LogError("SendErrorEmail - DebugOut.cs - Error Caught:" + e.Message, "WebflowLib");
		}
	}
}

/*
 * Sends one form submission by email over SMTP, taking server settings from gsGeneral and the
 * addresses, subject, body and attachment choice from fsSelectedForm. A caller fills the public
 * fields, then calls CreateEmail. CreateEmail builds the MailMessage, can attach the form PDF and
 * the files in the submission's working folder, and then sends it. When no PDF path is given, the
 * form data fields are copied into a COutput instance, and its MakeForm builds the PDF. Progress
 * and failures are added to alEmailLog as readable lines. Unexpected errors also go to the service
 * log or to the library's error log, depending on bLogService.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Mail;



/// <summary> 
/// This class handles the emailing of input  files    
/// </summary>
public class CEmail
{
    #region "Declare variables"
    
    /// <summary>
    /// CreateEmail reads these form data fields only to hand them to COutput when it has to build
    /// the PDF itself.
    /// </summary>
    public ArrayList alFFWithMultiValue = new ArrayList();
    public ArrayList alFormValues = new ArrayList();

    /// <summary>
    /// Supplies the SMTP server, the SSL flag and the credentials, and must be filled before
    /// CreateEmail is called. CreateEmail returns false when strSMTPServer is null or empty.
    /// </summary>
    public GeneralSettings gsGeneral = new GeneralSettings();
    /// <summary>
    /// Supplies the recipients, subject, body and attachments flag. Its strEmail strings are read
    /// through Length and Equals, so they are expected to be non-null.
    /// </summary>
    public FormSubmissionSettings fsSelectedForm = new FormSubmissionSettings();

    public object[][] objFieldMapping = null;
    public object[][] objBarcodes = null;

    /// <summary>
    /// Names the submission's folder under the form's folder. With .xml added, it also names the
    /// one file in that folder that is never attached.
    /// </summary>
    public string strInputGUID = "";
    public string strFormName = "";
    /// <summary>
    /// Path of a PDF that is already built. When it is empty and attachments are on, CreateEmail
    /// stores here the path that MakeForm returns, so a later call attaches that file without
    /// building it again.
    /// </summary>
    public string strFormFile = "";

    /// <summary>
    /// When true, attachments are collected from the Configuration Data folder instead of
    /// Processing, and the flag is also passed on to COutput.
    /// </summary>
    public bool bTestMode = false;

    /// <summary>
    /// When true, unexpected errors are written through dcLogService to strServiceLogPath;
    /// otherwise a new DebugOut logs them under FormItLib.
    /// </summary>
    public bool bLogService = false;
    public string strServiceLogPath = "";
    public DebugOut dcLogService = new DebugOut();

    /// <summary>
    /// Grows across calls, because CreateEmail only ever appends to it.
    /// </summary>
    public ArrayList alEmailLog = new ArrayList();

    #endregion

    /// <summary>
    /// Builds and sends one message for the selected form, writing progress lines to alEmailLog. It
    /// returns false when no SMTP server is set, when To or From is empty, or when an exception
    /// escapes the setup. A failed send is logged, and the method returns false.
    /// </summary>
    public bool CreateEmail()
    {        
        bool      bReturn = true;

        Settings  sTemp = new Settings();
        int       i = 0;
        // Recipient lists are separated by semicolons.
        char[]    cArray = { ';' };
        SmtpClient client;
        MailMessage mail = new MailMessage();

        // Fetched before the try block and used only by the service logger when an error is
        // caught.
        ArrayList alTemp = sTemp.GetAllMonitoringTasks();


        // Establish email settings and properties
        try
        {
            if (gsGeneral.strSMTPServer != null && gsGeneral.strSMTPServer != "")
            {
                // Checked before anything is built. If either is empty, the method logs that both
                // are required and returns false without creating a client.
                if (fsSelectedForm.strEmailTo.Length > 0 && fsSelectedForm.strEmailFrom.Length > 0)
                {
                    //create an instance of the SmtpClient class for specifying the SMTP server
                    client = new SmtpClient();

                    //host is the adress of your SMTP server
                    if (gsGeneral.strSMTPServer.Contains(":"))
                    {
                        // A value such as mailhost:587 splits into host mailhost and port 587. A
                        // port that is not a number throws FormatException, and the outer catch
                        // turns that into a false return. Without a colon the client keeps its
                        // default port.
                        string[] strSMTPServer = gsGeneral.strSMTPServer.Split(':');

                        client.Host = strSMTPServer[0];
                        client.Port = Convert.ToInt32(strSMTPServer[1]);
                    }
                    else
                    {
                        client.Host = gsGeneral.strSMTPServer;
                    }

                    // Convert.ToBoolean accepts true or false in any letter case, and null gives
                    // false. Any other text throws, and the method then ends with false.
                    client.EnableSsl = Convert.ToBoolean(gsGeneral.strSMTPUseSSL);
                    client.Credentials = new NetworkCredential(gsGeneral.strSMTPUser, gsGeneral.strSMTPPassword);

                    alEmailLog.Add("Generating Email");
                    #region "Email TO"
                    //add emails
                    if (fsSelectedForm.strEmailTo.Length > 0)
                    {
                        // Spaces are removed anywhere in each entry and empty entries are skipped,
                        // so 'A; B;' yields just A and B. A malformed address makes MailAddress
                        // throw, which stops the whole email before it is sent.
                        string[] myarray = fsSelectedForm.strEmailTo.Split(cArray);

                        for (i = 0; i <= myarray.Length - 1; i++)
                        {
                            if (myarray[i].Replace(" ", "").Length > 0)
                            {
                                mail.To.Add(new MailAddress(myarray[i].Replace(" ", "")));
                            }
                        }
                    }
                    else
                    {
                        alEmailLog.Add("        To Address(s): Missing");
                    }
                    #endregion
                    #region "Email From"
                    //set the sender of the email
                    if (fsSelectedForm.strEmailFrom.Length > 0)
                    {
                        mail.From = new MailAddress(fsSelectedForm.strEmailFrom);
                    }
                    else
                    {
                        alEmailLog.Add("        From Address: Missing");
                    }
                    #endregion
                    #region "Email CC"
                    //add emails
                    if (fsSelectedForm.strEmailCC.Length > 0)
                    {
                        // CC and BCC are optional and follow the same split and space-removal
                        // rules as To.
                        string[] myarray = fsSelectedForm.strEmailCC.Split(cArray);

                        for (i = 0; i <= myarray.Length - 1; i++)
                        {
                            if (myarray[i].Replace(" ", "").Length > 0)
                            {
                                mail.CC.Add(new MailAddress(myarray[i].Replace(" ", "")));
                            }
                        }
                    }
                    else
                    {
                        alEmailLog.Add("        CC Address(s): Missing");
                    }
                    #endregion
                    #region "Email BCC"
                    //add emails
                    if (fsSelectedForm.strEmailBCC.Length > 0)
                    {
                        string[] myarray = fsSelectedForm.strEmailBCC.Split(cArray);

                        for (i = 0; i <= myarray.Length - 1; i++)
                        {
                            if (myarray[i].Replace(" ", "").Length > 0)
                            {
                                mail.Bcc.Add(new MailAddress(myarray[i].Replace(" ", "")));
                            }
                        }
                    }
                    else
                    {
                        alEmailLog.Add("        BCC Address(s): Missing");
                    }
                    #endregion
                    #region "Email SUBJECT"
                    //set the subject of the email
                    if (fsSelectedForm.strEmailSubject.Length > 0)
                    {
                        mail.Subject = fsSelectedForm.strEmailSubject;
                    }
                    else
                    {
                        alEmailLog.Add("        Subject: Missing");
                    }
                    #endregion
                    #region "Email BODY"
                    //set the contents of the email
                    if (fsSelectedForm.strEmailBody.Length > 0)
                    {
                        // A non-empty body is always sent as HTML.
                        mail.IsBodyHtml = true;
                        mail.Body = fsSelectedForm.strEmailBody;
                    }
                    else
                    {
                        alEmailLog.Add("        Body: Missing");
                    }
                    #endregion
                    alEmailLog.Add("");
                    //This section will attach the PDF and any attachments
                    alEmailLog.Add("Add Attachments");
                    #region "Email Attachments"
                    // Exact, case-sensitive match: only the text true turns on attachments.
                    if (fsSelectedForm.strEmailAttachments.Equals("true"))
                    {
                        if (strFormFile.Length > 0)
                        {
                            mail.Attachments.Add(new Attachment(strFormFile));
                            alEmailLog.Add("        Attaching PDF Form: Done");
                        }
                        else
                        {
                            // Copies every form data field this class holds, so that MakeForm
                            // works on the same submission. An empty return from MakeForm counts
                            // as failure, and the email is still sent, just without the PDF.
                            COutput cTemp = new COutput();

                            cTemp.alFFWithMultiValue = this.alFFWithMultiValue;
                            cTemp.alFormValues = this.alFormValues;
                            cTemp.gsGeneral = this.gsGeneral;
                            cTemp.fsSelectedForm = this.fsSelectedForm;
                            cTemp.objFieldMapping = this.objFieldMapping;
                            cTemp.objBarcodes = this.objBarcodes;
                            cTemp.strInputGUID = this.strInputGUID;
                            cTemp.strFormName = this.strFormName;
                            cTemp.bTestMode = this.bTestMode;

                            strFormFile = cTemp.MakeForm();

                            if (strFormFile.Length > 0)
                            {
                                alEmailLog.Add("        Creating PDF Form: Done");

                                mail.Attachments.Add(new Attachment(strFormFile));
                                alEmailLog.Add("        Attaching PDF Form: Done");
                            }
                            else
                            {
                                alEmailLog.Add("        Creating PDF Form: Failed");
                                alEmailLog.Add("        Attaching PDF Form: Not Complete");
                            }
                            

                        }

                        // Attach any files from output folder
                        string strContainerPath = "";

                        // Test runs take files from the configuration folder and live runs from
                        // the processing folder, both under the base data directory.
                        if (bTestMode == true)
                        {
                            strContainerPath = sTemp.GetBaseDataDirectory() + "\\Data\\Configuration Data";
                        }
                        else
                        {
                            strContainerPath = sTemp.GetBaseDataDirectory() + "\\Data\\Processing";
                        }


                        // The folder is the container path, then the form name, then the input
                        // GUID. If the folder does not exist, GetFiles throws, and the outer catch
                        // returns false without sending.
                        System.IO.DirectoryInfo dir = new System.IO.DirectoryInfo(strContainerPath + "\\" + strFormName + "\\" + this.strInputGUID);
                        System.IO.FileInfo[] fi = dir.GetFiles();

                        //go thru each file ( attachment ) and add it to the email object
                        for (i = 0; i <= fi.Length - 1; i++)
                        {
                            //we do not want to send our original xml to extra people so
                            //we want to exclude it.
                            if (fi[i].Name != (this.strInputGUID + ".xml"))
                            {
                                mail.Attachments.Add(new Attachment(fi[i].FullName));
                                alEmailLog.Add("        Attaching: " + fi[i].Name);
                            }
                        }
                    }
                    else
                    {
                        alEmailLog.Add("        Add Attachments: Not Checked");
                    }
                    #endregion

                    // A send error is logged here and sets bReturn to false.
                    try
                    {
                        //send the message
                        client.Send(mail);
                    }
                    catch (Exception e)
                    {
                        // A send failure is caught here so that the message is still disposed
                        // below. The exception text is added to the log.
                        alEmailLog.Add("");
                        bReturn = false;
                        alEmailLog.Add(e.Message + "  Email not sent.");
                    }

                    //Cleanup
                    mail.Dispose();
                }
                else
                {
                    bReturn = false;
                    alEmailLog.Add("Email To and From fields required.");
                }
            }
            else
            {
                // No SMTP server is configured, so the method returns false without adding
                // anything to alEmailLog.
                bReturn = false;
            }

            

        }
        catch (Exception e)
        {
            bReturn = false;

            // Releases the message and any attachments already added, because the normal dispose
            // after sending is skipped on this path.
            mail.Dispose();

            alEmailLog.Add("");
            alEmailLog.Add(e.Message);

            // alTemp, fetched at the start, goes only to the service logger.
            if (bLogService == true)
            {
                dcLogService.LogError(
                    "CreateEmail - CSettings.cs - Error Caught:" + e.Message, "FormItWindowsService", strServiceLogPath, alTemp);
                dcLogService.LogError(
                    " " + e.Source, "FormItWindowsService", strServiceLogPath, alTemp);
                dcLogService.LogError(
                    " " + e.StackTrace, "FormItWindowsService", strServiceLogPath, alTemp);
                dcLogService.LogError(
                    "---------------------------------------------------------------------"
                    , "FormItWindowsService", strServiceLogPath, alTemp);
            }
            else
            {
                DebugOut dcError = new DebugOut();
                dcError.LogError(
                    "CreateEmail - CSettings.cs - Error Caught:" + e.Message, "FormItLib");
                dcError.LogError(
                    " " + e.Source, "FormItLib");
                dcError.LogError(
                    " " + e.StackTrace, "FormItLib");
                dcError.LogError(
                    "---------------------------------------------------------------------"
                    , "FormItLib");
            }
        }

        return bReturn;
    }

}

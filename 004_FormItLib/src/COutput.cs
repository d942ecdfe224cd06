/*
 * Builds the filled-in output document for one form submission, and separately checks barcode
 * values against per-font character and length rules. A caller sets the public fields (submission
 * GUID, form name, selected form settings, field values, mappings and barcodes), then calls
 * MakeForm. MakeForm looks up the template, collects the submission's image files, prepares the
 * working and output folders, and passes the work to CPDF or CMSWord depending on the template
 * file name. When the form has no template, it copies a ready-made FormOutput.pdf instead. After
 * MakeForm returns, alGeneralLogging and the three template-matching lists hold what that run
 * reported, while ValidBarcodeValue relies only on IsStringNumeric.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

/// <summary>
/// Holds the inputs and per-run reports of one output build; MakeForm reads the public fields
/// directly, so they must be set before it is called.
/// </summary>
public class COutput
{
    /// <summary>
    /// Handed unchanged to the PDF or Word handler, which then shares this same list instance;
    /// nothing in this class reads its contents.
    /// </summary>
    public ArrayList alFFWithMultiValue;
    public ArrayList alFormValues;
    public GeneralSettings gsGeneral;
    public FormSubmissionSettings fsSelectedForm;
    public TemplateSettings fsSelectedTemplate;
    /// <summary>
    /// Both jagged arrays are passed as-is to the handler and start null, so a caller that needs
    /// field mapping or barcodes must assign them before MakeForm.
    /// </summary>
    public object[][] objFieldMapping;
    public object[][] objBarcodes;
    /// <summary>
    /// Used as a path segment: images are read from the submission folder
    /// &lt;base&gt;\Data\Processing (or Configuration Data in test
    /// mode)\&lt;strFormName&gt;\&lt;strInputGUID&gt;, and this GUID also names the output file
    /// when the form sets no output file name.
    /// </summary>
    public string strInputGUID;
    public string strFormName;
    /// <summary>
    /// Switches MakeForm to a fixed, emptied output folder, reads images from Configuration Data,
    /// and stages the template file into Processing before building.
    /// </summary>
    public bool bTestMode;
    /// <summary>
    /// Chooses the error logger: dcLogService with strServiceLogPath when true, a fresh DebugOut
    /// under the library source when false.
    /// </summary>
    public bool bLogService;
    public string strServiceLogPath;
    public DebugOut dcLogService;
    /// <summary>
    /// Cleared at the start of every MakeForm call and then filled with trace lines describing how
    /// the output file name was chosen.
    /// </summary>
    public System.Collections.ArrayList alGeneralLogging;

    /// <summary>
    /// At the end of a PDF or Word run these fields are replaced by the handler's own lists, so
    /// they then refer to that handler's instances; on the no-template path or an early exit they
    /// stay as the lists cleared at the start.
    /// </summary>
    public System.Collections.ArrayList alFoundInTemplate;
    public System.Collections.ArrayList alNotFoundInTemplate;
    public System.Collections.ArrayList alFieldsInTemplateNotMapped;

    //************
    // Constructor
    //************
    public COutput()
    {
        // Every list and settings object starts non-null so MakeForm can clear and read them
        // without null checks; MakeForm later overwrites fsSelectedTemplate with the stored
        // template.
        alFFWithMultiValue = new ArrayList();
        alFormValues = new ArrayList();
        gsGeneral = new GeneralSettings();
        fsSelectedForm = new FormSubmissionSettings();
        fsSelectedTemplate = new TemplateSettings();
        objFieldMapping = null;
        objBarcodes = null;
        strInputGUID = "";
        strFormName = "";
        bTestMode = false;
        bLogService = false;
        strServiceLogPath = "";
        dcLogService = new DebugOut();
        alGeneralLogging = new ArrayList();
        alFoundInTemplate = new ArrayList();
        alNotFoundInTemplate = new ArrayList();
        alFieldsInTemplateNotMapped = new ArrayList();
    }

    //************
    // Public Functions
    //************
    /// <summary>
    /// Create output document.
    /// </summary>
    public string MakeForm()
    {
        // Returns the path of the written output, or an empty string when the template is not
        // found, when the template has no file name while a template GUID is set, when the handler
        // reports failure, or when an exception is caught. For example, a PDF template whose
        // CreatePDFForm returns false leaves strOut empty, and that empty string is returned from
        // inside the try.
        int i = 0;
        Settings cSet = new Settings();

        string strDefaultImagePath = "";
        string strFilePath = "";
        string strTempConfigPath = "";
        string strRealConfigPath = "";
        string strOutputDir = "";
        string strOutputSubDir = "";
        string[] files = new string[0];

        //clear arraylist
        alGeneralLogging.Clear();
        // Cleared before the try so that a failed or early-exit run does not report the matches
        // from the previous call.
        alFoundInTemplate.Clear();
        alNotFoundInTemplate.Clear();
        alFieldsInTemplateNotMapped.Clear();

        // Fetched outside the try because the error logger needs the task list; an exception
        // thrown here is not caught by this method.
        System.Collections.ArrayList myTasks = cSet.GetAllMonitoringTasks();

        try
        {
            //get template settings and validate
            fsSelectedTemplate = cSet.GetTemplate(fsSelectedForm.strTemplateGUID, "");
            // A null template skips all work and falls through to the final empty return.
            if (fsSelectedTemplate != null)
            {
                // Work proceeds when the template names a file, or when the form's template GUID
                // equals Guid.Empty, which selects the no-template branch further down.
                if ((fsSelectedTemplate.strFile.Length > 0) || (fsSelectedForm.strTemplateGUID == System.Guid.Empty.ToString()))
                {
                    //build image path
                    strOutputDir = cSet.GetBaseDataDirectory() + "\\Data\\Output";
                    if (bTestMode)
                    {
                        strTempConfigPath = cSet.GetBaseDataDirectory() + "\\Data\\Configuration Data";
                    }
                    else
                    {
                        strTempConfigPath = cSet.GetBaseDataDirectory() + "\\Data\\Processing";
                    }

                    //build object of files.
                    DirectoryInfo dinfo = new DirectoryInfo(strTempConfigPath + "\\" + strFormName + "\\" + strInputGUID);
                    // GetFiles throws when the submission folder does not exist; that exception is
                    // caught below and the method returns an empty string.
                    List<FileInfo> fileList = new List<FileInfo>();
                    // Files are appended one pattern at a time, so the list is grouped by
                    // extension in this order (.jpeg first, then .jpg, .png and so on), not sorted
                    // by name across groups.
                    fileList.AddRange(dinfo.GetFiles("*.jpeg"));
                    fileList.AddRange(dinfo.GetFiles("*.jpg"));
                    fileList.AddRange(dinfo.GetFiles("*.png"));
                    fileList.AddRange(dinfo.GetFiles("*.bmp"));
                    fileList.AddRange(dinfo.GetFiles("*.emf"));
                    fileList.AddRange(dinfo.GetFiles("*.wmf"));
                    fileList.AddRange(dinfo.GetFiles("*.gif"));
                    fileList.AddRange(dinfo.GetFiles("*.tif"));
                    fileList.AddRange(dinfo.GetFiles("*.tiff"));

                    files = new string[fileList.Count];

                    for (int j = 0; j < fileList.Count; j++)
                    {
                        files[j] = fileList[j].FullName;
                    }

                    if (files.Length > 0)
                    {
                        // The first collected image becomes the default embedded image; with no
                        // images it stays empty. Example: a folder holding b.png and a.gif yields
                        // b.png, because .png is searched before .gif.
                        strDefaultImagePath = files[0];
                    }

                    //build output dir.
                    if (bTestMode)
                    {
                        // Every test build writes into this one fixed folder, and its existing
                        // contents are deleted first, so each test run replaces the previous test
                        // output.
                        strOutputSubDir = "\\Temp Config Test\\";

                        if (!Directory.Exists(strOutputDir + strOutputSubDir))
                        {
                            Directory.CreateDirectory(strOutputDir + strOutputSubDir);
                        }
                        else
                        {
                            //Delete dirs
                            string[] dirs = Directory.GetDirectories(strOutputDir + strOutputSubDir);
                            string[] files2 = Directory.GetFiles(strOutputDir + strOutputSubDir);

                            for (i = 0; i <= (dirs.Length - 1); i++)
                            {
                                // Recursive delete removes each subfolder with everything inside
                                // it; loose files are removed by the next loop.
                                Directory.Delete(dirs[i], true);
                            }

                            for (i = 0; i <= (files2.Length - 1); i++)
                            {
                                File.Delete(files2[i]);
                            }
                        }
                    }

                    //create testing template directory
                    if (bTestMode)
                    {
                        // The template is staged into this submission's Processing folder because
                        // the PDF and Word branches read it from there. The folder is emptied
                        // first because File.Copy fails when the target file already exists.
                        strRealConfigPath = cSet.GetBaseDataDirectory() + "\\Data\\Processing\\" + strFormName + "\\" + strInputGUID;

                        if (Directory.Exists(strRealConfigPath))
                        {
                            string[] dirs = Directory.GetDirectories(strRealConfigPath);
                            string[] files2 = Directory.GetFiles(strRealConfigPath);

                            for (i = 0; i <= (dirs.Length - 1); i++)
                            {
                                Directory.Delete(dirs[i], true);
                            }

                            for (i = 0; i <= (files2.Length - 1); i++)
                            {
                                File.Delete(files2[i]);
                            }
                        }
                        else
                        {
                            Directory.CreateDirectory(strRealConfigPath);
                        }

                        //create template.
                        if (fsSelectedTemplate.strFile.Length > 0)
                        {
                            // Skipped when the template has no file name, which happens only on
                            // the no-template path.
                            File.Copy(cSet.GetBaseDataDirectory() + "\\Data\\Templates\\" + fsSelectedTemplate.strFile, strRealConfigPath + "\\" + fsSelectedTemplate.strFile);
                        }
                    }
                    else
                    {
                        //create a directory based on form and submission guid
                        //remove any \ / : * ? " < > | characters.
                        String strOutputFilename = fsSelectedForm.strName;
                        // Stripping these characters lets the form name be used as a folder name.
                        // Example: "Tax: 2/B?" becomes "Tax 2B".
                        strOutputFilename = strOutputFilename.Replace("\\", "");
                        strOutputFilename = strOutputFilename.Replace("/", "");
                        strOutputFilename = strOutputFilename.Replace(":", "");
                        strOutputFilename = strOutputFilename.Replace("*", "");
                        strOutputFilename = strOutputFilename.Replace("?", "");
                        strOutputFilename = strOutputFilename.Replace("\"", "");
                        strOutputFilename = strOutputFilename.Replace("<", "");
                        strOutputFilename = strOutputFilename.Replace(">", "");
                        strOutputFilename = strOutputFilename.Replace("|", "");

                        // The folder name joins submission GUID and cleaned form name with "-&-",
                        // under a folder named after the web form. Example: web form W, GUID g and
                        // name "Tax 2B" give \W\g-&-Tax 2B.
                        strOutputSubDir = "\\" + fsSelectedForm.strWebForm + "\\" + strInputGUID + "-&-" + strOutputFilename;

                        if (!Directory.Exists(strOutputDir + "\\" + strOutputSubDir))
                        {
                            Directory.CreateDirectory(strOutputDir + "\\" + strOutputSubDir);
                        }
                        else
                        {
                            // When that folder already exists, an underscore and a fresh GUID are
                            // appended so a repeat run for the same submission gets its own folder
                            // instead of writing into the earlier one.
                            strOutputSubDir = strOutputSubDir + "_" + Guid.NewGuid().ToString();

                            Directory.CreateDirectory(strOutputDir + "\\" + strOutputSubDir);
                        }

                        // The trailing separator lets the output file name be appended directly;
                        // the test-mode subfolder string already ends with one.
                        strOutputSubDir = strOutputSubDir + "\\";
                    }

                    string strOut = "";
                    string strOutputFile = "";

                    //check for a specified file name.
                    this.alGeneralLogging.Add("Output File Name: Start");
                    // strOutputFile carries no extension at this point; the no-template branch
                    // appends .pdf or .txt itself, and the handlers receive it as their output
                    // path.
                    if (fsSelectedForm.strOutputFileName.Length > 0)
                    {
                        this.alGeneralLogging.Add(" Output File Name: Value: " + fsSelectedForm.strOutputFileName);
                        strOutputFile = strOutputDir + strOutputSubDir + fsSelectedForm.strOutputFileName;
                    }
                    else
                    {
                        this.alGeneralLogging.Add(" Output File Name: Setting Not Found. Using Submission GUID.");
                        strOutputFile = strOutputDir + strOutputSubDir + strInputGUID;
                    }
                    this.alGeneralLogging.Add(" Output File Name: " + strOutputFile);
                    this.alGeneralLogging.Add("");

                    // No-template forms copy the pre-rendered FormOutput.pdf out of the submission
                    // folder; if that file is missing, a .txt placeholder is written so the caller
                    // still gets a file path back.
                    if (fsSelectedForm.strTemplateGUID == System.Guid.Empty.ToString())
                    {
                        strFilePath = strTempConfigPath + "\\" + strFormName + "\\" + strInputGUID +
                                            "\\FormOutput.pdf";

                        if (File.Exists(strFilePath))
                        {
                            File.Copy(strFilePath, strOutputFile + ".pdf");
                            strOut = strOutputFile + ".pdf";
                        }
                        else
                        {
                            File.WriteAllText(strOutputFile + ".txt", "No Form Output");
                            strOut = strOutputFile + ".txt";
                        }
                    }
                    else if (fsSelectedTemplate.strFile.ToLower().Contains(".pdf"))
                    {
                        // Any template whose lower-cased file name contains ".pdf" anywhere goes
                        // to CPDF; every other template goes to CMSWord. The template path points
                        // into the submission's Processing folder, where test mode staged it
                        // above.
                        CPDF cpdf = new CPDF();
                        cpdf.strPDFTemplatePath = cSet.GetBaseDataDirectory() + "\\Data\\Processing\\" + strFormName + 
                                                    "\\" + strInputGUID + "\\" + 
                                                    fsSelectedTemplate.strFile;
                        cpdf.strPDFOutputPath = strOutputFile;
                        cpdf.alFFWithMultiValue = alFFWithMultiValue;
                        cpdf.alFormValues = alFormValues;
                        cpdf.fsSelectedForm = fsSelectedForm;
                        cpdf.objFieldMapping = objFieldMapping;
                        cpdf.objBarcodes = objBarcodes;
                        cpdf.arrImagePaths = files;
                        cpdf.strEmbeddedImagePath = strDefaultImagePath;
                        cpdf.bLogService = bLogService;
                        cpdf.strServiceLogPath = strServiceLogPath;

                        // strOut stays empty when the handler reports failure; on success the path
                        // is read back from the handler rather than reused from strOutputFile.
                        if (cpdf.CreatePDFForm())
                        {
                            strOut = cpdf.strPDFOutputPath;
                        }

                        // These lists are taken whether or not creation succeeded, so the caller
                        // sees whatever the handler recorded.
                        this.alFoundInTemplate = cpdf.alFoundInTemplate;
                        this.alNotFoundInTemplate = cpdf.alNotFoundInTemplate;
                        this.alFieldsInTemplateNotMapped = cpdf.alFieldsInTemplateNotMapped;
                    }
                    else
                    {
                        CMSWord cword = new CMSWord();
                        string strFileToProcess = cSet.GetBaseDataDirectory() + "\\Data\\Processing\\" + strFormName + "\\" + strInputGUID + 
                                                    "\\" + 
                                                    fsSelectedTemplate.strFile;
                        string strNewFile = cSet.GetBaseDataDirectory() + "\\Data\\Processing\\" + strFormName + "\\" + strInputGUID +
                                                "\\" +
                                                System.Guid.NewGuid().ToString() + "-" + fsSelectedTemplate.strFile;
                        // CMSWord is given a copy named with a new GUID prefix, so the template
                        // file in the Processing folder is left as it was and repeated runs do not
                        // collide on the copy's name.
                        File.Copy(strFileToProcess, strNewFile);

                        cword.objWordTemplatePath = strNewFile;
                        cword.objWordOutputPath = strOutputFile;
                        cword.alFFWithMultiValue = alFFWithMultiValue;
                        cword.alFormValues = alFormValues;
                        cword.fsSelectedForm = fsSelectedForm;
                        cword.objFieldMapping = objFieldMapping;
                        cword.objBarcodes = objBarcodes;
                        cword.arrImagePaths = files;
                        cword.strEmbeddedImagePath = strDefaultImagePath;
                        cword.bLogService = bLogService;
                        cword.strServiceLogPath = strServiceLogPath;

                        if (cword.CreateWordForm())
                        {
                            // The Word output path is read back through ToString after the call;
                            // as in the PDF branch, strOut stays empty on failure.
                            strOut = cword.objWordOutputPath.ToString();
                        }

                        this.alFoundInTemplate = cword.alFoundInTemplate;
                        this.alNotFoundInTemplate = cword.alNotFoundInTemplate;
                        this.alFieldsInTemplateNotMapped = cword.alFieldsInTemplateNotMapped;
                    }

                    // Returns from inside the try, so the final empty return is reached only after
                    // an exception or a failed template check.
                    return strOut;
                }
            }
        }
        catch (Exception ex2)
        {
            // Each caught error writes four entries: the message, the source, the stack trace and
            // a separator line. They go to the service log with the task list when service logging
            // is on, otherwise to a new DebugOut under the library source.
            if (bLogService)
            {
                this.dcLogService.LogError("MakeForm - CSettings.cs - Error Caught:" + ex2.Message, "FormItWindowsService", strServiceLogPath, myTasks);
                this.dcLogService.LogError(" " + ex2.Source, "FormItWindowsService", strServiceLogPath, myTasks);
                this.dcLogService.LogError(" " + ex2.StackTrace, "FormItWindowsService", strServiceLogPath, myTasks);
                this.dcLogService.LogError("---------------------------------------------------------------------", "FormItWindowsService", strServiceLogPath, myTasks);
            }
            else
            {
                DebugOut err = new DebugOut();
                err.LogError("MakeForm - CSettings.cs - Error Caught:" + ex2.Message, "FormItLib");
                err.LogError(" " + ex2.Source, "FormItLib");
                err.LogError(" " + ex2.StackTrace, "FormItLib");
                err.LogError("---------------------------------------------------------------------", "FormItLib");
            }
        }

        return "";
    }

    /// <summary>
    /// Validate a barcode value
    /// </summary>
    /// <param name="strValue">value</param>
    /// <param name="strFont">font</param>
    public bool ValidBarcodeValue(string strValue, string strFont)
    {
        // Starts valid, so a font not listed in the switch, a null strFont, and the Pdf 417,
        // MacroPdf 417 and Postnet cases all accept any value.
        bool bValid = true;

        int i = 0;

        switch (strFont)
        {
            case "Codabar":
                // IsStringNumeric accepts the empty string, so an empty value passes for Codabar,
                // Code 25 and Interleaved 25.
                if (IsStringNumeric(strValue) == false)
                {
                    bValid = false;
                }
                break;
            case "Code 128":
                // Accepts only characters with code points 0 to 127, and the first character
                // outside that range ends the scan. Example: "AB1" passes, "Ä" fails.
                for (i = 0; i <= (strValue.Length - 1); i++)
                {
                    int number = strValue[i];

                    if (number < 0 || number > 127)
                    {
                        bValid = false;
                        break;
                    }
                }
                break;
            case "Code 25":
                if (IsStringNumeric(strValue) == false)
                {
                    bValid = false;
                }
                break;
            case "Code 39":
                // Code 39 takes 0 to 9, A to Z, space and - . $ / + %; an empty value passes.
                if (strValue.Any(c => "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%".IndexOf(c) < 0))
                {
                    bValid = false;
                }
                break;
            case "EAN/JAN 13":
                // Requires all digits and a length of 12 or 13; 11 or 14 digits fail.
                if (IsStringNumeric(strValue))
                {
                    if ((strValue.Length == 12) || (strValue.Length == 13))
                    {
                        bValid = true;
                    }
                    else
                    {
                        bValid = false;
                    }
                }
                else
                {
                    bValid = false;
                }
                break;
            case "EAN/JAN 13, 2 Digit Supplement":
                // Supplement variants check only the total length, with base and supplement given
                // as one run of digits: exactly 14 here and 17 for the 5-digit supplement.
                if (IsStringNumeric(strValue) && strValue.Length == 14)
                {
                    bValid = true;
                }
                else
                {
                    bValid = false;
                }
                break;
            case "EAN/JAN 13, 5 Digit Supplement":
                if (IsStringNumeric(strValue) && strValue.Length == 17)
                {
                    bValid = true;
                }
                else
                {
                    bValid = false;
                }
                break;
            case "EAN/JAN 8":
                // Requires all digits and a length of 7 or 8; the supplement variants below need
                // exactly 10 or 13 digits in total.
                if (IsStringNumeric(strValue))
                {
                    if ((strValue.Length == 7) || (strValue.Length == 8))
                    {
                        bValid = true;
                    }
                    else
                    {
                        bValid = false;
                    }
                }
                else
                {
                    bValid = false;
                }
                break;
            case "EAN/JAN 8, 2 Digit Supplement":
                if (IsStringNumeric(strValue) && strValue.Length == 10)
                {
                    bValid = true;
                }
                else
                {
                    bValid = false;
                }
                break;
            case "EAN/JAN 8, 5 Digit Supplement":
                if (IsStringNumeric(strValue) && strValue.Length == 13)
                {
                    bValid = true;
                }
                else
                {
                    bValid = false;
                }
                break;
            case "Interleaved 25":
                if (IsStringNumeric(strValue) == false)
                {
                    bValid = false;
                }
                break;
            case "MacroPdf 417":
                bValid = true;
                break;
            case "Pdf 417":
                bValid = true;
                break;
            case "Postnet":
                bValid = true;
                break;
            case "UPC v.A":
                // Requires all digits and a length of 11 or 12; the supplement variants need
                // exactly 13 or 16 digits in total.
                if (IsStringNumeric(strValue))
                {
                    if ((strValue.Length == 11) || (strValue.Length == 12))
                    {
                        bValid = true;
                    }
                    else
                    {
                        bValid = false;
                    }
                }
                else
                {
                    bValid = false;
                }
                break;
            case "UPC v.A, 2 Digit Supplement":
                if (IsStringNumeric(strValue) && strValue.Length == 13)
                {
                    bValid = true;
                }
                else
                {
                    bValid = false;
                }
                break;
            case "UPC v.A, 5 Digit Supplement":
                if (IsStringNumeric(strValue) && strValue.Length == 16)
                {
                    bValid = true;
                }
                else
                {
                    bValid = false;
                }
                break;
            case "UPC v.E":
                // UPC v.E needs 7 or 8 digits with '0' as the first one. Example: "0123456"
                // passes, while "1234567" and "012345" fail.
                if (strValue.Length > 0)
                {
                    if (IsStringNumeric(strValue))
                    {
                        if ((strValue.Length == 7) || (strValue.Length == 8))
                        {
                            if (strValue[0] == '0')
                            {
                                bValid = true;
                            }
                            else
                            {
                                bValid = false;
                            }
                        }
                        else
                        {
                            bValid = false;
                        }
                    }
                    else
                    {
                        bValid = false;
                    }
                }
                else
                {
                    bValid = false;
                }
                break;
            case "UPC v.E, 2 Digit Supplement":
                if (strValue.Length > 0)
                {
                    // The length test comes before the index, so strValue[0] is only read on a
                    // 9-digit value; the 5-digit supplement case below needs exactly 12 digits,
                    // also starting with '0'.
                    if (IsStringNumeric(strValue) && strValue.Length == 9 && strValue[0] == '0')
                    {
                        bValid = true;
                    }
                    else
                    {
                        bValid = false;
                    }
                }
                else
                {
                    bValid = false;
                }
                break;
            case "UPC v.E, 5 Digit Supplement":
                if (strValue.Length > 0)
                {
                    if (IsStringNumeric(strValue) && strValue.Length == 12 && strValue[0] == '0')
                    {
                        bValid = true;
                    }
                    else
                    {
                        bValid = false;
                    }
                }
                else
                {
                    bValid = false;
                }
                break;
            default:
                break;
        }

        return bValid;
    }

    /// <summary>
    /// Returns true for the empty string because the loop never runs. char.IsDigit also accepts
    /// decimal digits from other scripts, not only 0 to 9, and a null argument throws when Length
    /// is read.
    /// </summary>
    private bool IsStringNumeric(String strString)
    {
        int i = 0;
        bool bReturn = true;

        for (i = 0; i <= (strString.Length - 1); i++)
        {
            if (!char.IsDigit(strString[i]))
            {
                bReturn = false;
                break;
            }
        }

        return bReturn;
    }
}

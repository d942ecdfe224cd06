/*
 * Fills a PDF AcroForm template with supplied values, overlays images and barcodes on named
 * fields, writes the result, and reports which requested names the template has and lacks.
 * CreatePDFForm loads the template from strPDFTemplatePath and rejects XFA templates. It then
 * works in a fixed order: images onto fields named after image files, one image onto the
 * "EmbeddedImage" field, barcodes through AddBarcodeToPDF and PDFCreateBarcode, and finally text,
 * radio and checkbox fields from the parallel lists alFFWithMultiValue and alFormValues. The
 * caller assigns the public input fields first and reads the four result lists afterwards.
 * GetPDFFormFieldList separately returns the template's field names.
 */
using System;
using System.IO;
using System.Linq;
using System.Configuration;
using System.Collections.Generic;
using System.Collections;

using ceTe.DynamicPDF;
using ceTe.DynamicPDF.Forms;
using ceTe.DynamicPDF.PageElements;
using ceTe.DynamicPDF.PageElements.BarCoding;

using ceTe.DynamicPDF.Merger;
using ceTe.DynamicPDF.Merger.Forms;


/// <summary>
/// Inputs and outputs travel through public fields rather than parameters, so one instance carries
/// the state of a run. The four result lists are cleared at the start of each CreatePDFForm call,
/// but the other fields keep whatever that call left in them.
/// </summary>
public class CPDF
{
    public string strPDFTemplatePath;
    public string strPDFOutputPath;
    /// <summary>
    /// Requested form field names. Entry i pairs with alFormValues[i], so both lists must be in the
    /// same order and alFormValues must be at least as long. Names starting "rb_" or "cb_" are
    /// expanded into radio or checkbox field names in CreatePDFForm.
    /// </summary>
    public ArrayList alFFWithMultiValue;
    /// <summary>
    /// Values matching alFFWithMultiValue by index. Date values may be rewritten in place by
    /// CreatePDFForm, so the caller sees the reformatted text after the call.
    /// </summary>
    public ArrayList alFormValues;
    public FormSubmissionSettings fsSelectedForm;
    public Object[][] objFieldMapping;
    /// <summary>
    /// Each row is read as [0] field name, [1] barcode type text matched against the switch cases
    /// in PDFCreateBarcode, and [2] show-text flag. The constructor leaves this null, and
    /// CreatePDFForm reads its Length, so it must be assigned (an empty array is fine) or the run
    /// fails in the outer catch and returns false.
    /// </summary>
    public Object[][] objBarcodes;
    /// <summary>
    /// Full image file paths. The file name without directory and extension names the form field
    /// the image is drawn over. For a path like "...\Logo.png", the field is "Logo".
    /// </summary>
    public string[] arrImagePaths;
    /// <summary>
    /// Path of the image drawn over the field named "EmbeddedImage". An empty string means no image
    /// is drawn, but the field is still reported as found.
    /// </summary>
    public string strEmbeddedImagePath;
    public COutput cOutput;
    /// <summary>
    /// When true, progress and errors go through dcLogService to strServiceLogPath. Otherwise
    /// errors only go to a fresh DebugOut under the "FormItLib" source, and progress is not logged.
    /// </summary>
    public bool bLogService;
    public string strServiceLogPath;
    public DebugOut dcLogService;

    /// <summary>
    /// Receives matched field names plus indented status lines. The field names are later
    /// subtracted from the template's field list, and the status lines simply fail to match
    /// anything there.
    /// </summary>
    public ArrayList alFoundInTemplate;
    /// <summary>
    /// Receives missing field names, hint lines and the XFA error lines. GetPDFFormFieldList
    /// appends here too without clearing it.
    /// </summary>
    public ArrayList alNotFoundInTemplate;
    /// <summary>
    /// After CreatePDFForm, holds template field names that no image, barcode or value filled.
    /// </summary>
    public ArrayList alFieldsInTemplateNotMapped;
    /// <summary>
    /// Barcode field names actually matched. CreatePDFForm sorts these and skips them during value
    /// mapping, so a barcode field does not also get its value as text.
    /// </summary>
    public ArrayList alFoundBarcodes;

    /// <summary>
    /// arrImagePaths is not set here and stays null, and objBarcodes is set to null. Both must be
    /// assigned before CreatePDFForm, since each is dereferenced there.
    /// </summary>
    public CPDF()
    {
        strPDFTemplatePath = "";
        strPDFOutputPath = "";
        alFFWithMultiValue = new ArrayList();
        alFormValues = new ArrayList();
        fsSelectedForm = new FormSubmissionSettings();
        objFieldMapping = null;
        objBarcodes = null;
        strEmbeddedImagePath = "";
        cOutput = new COutput();
        bLogService = false;
        strServiceLogPath = "";
        dcLogService = new DebugOut();

        alFoundInTemplate = new ArrayList();
        alNotFoundInTemplate = new ArrayList();
        alFieldsInTemplateNotMapped = new ArrayList();
        alFoundBarcodes = new ArrayList();
    }

    /// <summary>
    /// Returns false only for an XFA template or an exception anywhere in the run, such as an
    /// unreadable template, a missing config key, an image name without an extension or a failed
    /// write. Individual fields that cannot be found or set do not change the result; they only
    /// show up in the result lists.
    /// </summary>
    public bool CreatePDFForm()
    {
        bool bResult = true;
        bool bFound = false;
        int intOutterCnt = 0;
        int intInnerCnt = 0;
        char[] cTrimFlags = { ' ' };
        char[] cSplitFlags = { '_' };
        Settings cSettings = new Settings();
        // Monitoring task list from Settings. It is passed to every service log call in this
        // method and into AddBarcodeToPDF.
        ArrayList alMonitoringLogs = cSettings.GetAllMonitoringTasks();

        try
        {
            // Clearing first means repeated calls on the same instance report only the current
            // run's findings.
            alFoundInTemplate.Clear();
            alNotFoundInTemplate.Clear();
            alFieldsInTemplateNotMapped.Clear();
            alFoundBarcodes.Clear();            

            if (bLogService)
            {
                dcLogService.LogError(@"        Creating PDF: Start - " + strPDFOutputPath, strServiceLogPath);
            }            

            ceTe.DynamicPDF.Document.AddLicense("YOUR-DYNAMICPDF-LICENSE-KEY");            
            // The field itself is changed, so after the call it holds the full written file name,
            // and a second call on the same instance appends the extension again.
            strPDFOutputPath = strPDFOutputPath + ".pdf";

            MergeDocument mdocument = null;
            PdfDocument pdfDocument = null;
            ceTe.DynamicPDF.Forms.Form form = null;
            PdfFormField oField = null;
            ceTe.DynamicPDF.Page pTempPage = null;
            
            // The template is loaded once into pdfDocument, which supplies field positions and
            // sizes, and wrapped by mdocument, which receives the drawn elements and writes the
            // output. Field lookups on one and page indexes on the other therefore refer to the
            // same template.
            byte[] buffer = File.ReadAllBytes(strPDFTemplatePath);
            pdfDocument = new PdfDocument(buffer);
            mdocument = new MergeDocument(pdfDocument);

            form = mdocument.Form;

            // A first field named "topmostSubform[0]" is taken as the sign of an XFA form. The
            // method returns false before drawing anything, leaving the three message lines in
            // alNotFoundInTemplate for the caller. This return skips the closing "Creating PDF:
            // End" log line.
            if (form.Fields.Count > 0 && form.Fields[0].Name == "topmostSubform[0]")
            {
                if (bLogService)
                {
                    dcLogService.LogError(@"           ERROR: The template PDF appears to be a XFA", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    dcLogService.LogError(@"           ""LiveCycle"" Form.  Please use an AcroForm", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    dcLogService.LogError(@"           PDF form.", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }
                alNotFoundInTemplate.Add("ERROR: The template PDF appears to be a XFA");
                alNotFoundInTemplate.Add(@"""LiveCycle"" Form. Please use an AcroForm");
                alNotFoundInTemplate.Add(@"PDF form.");

                bResult = false;
                return bResult;
            }

            ceTe.DynamicPDF.PageElements.Image DocImage = null;
            ceTe.DynamicPDF.PageElements.Image EmbeddedImage = null;
            

            //##### START: Images Mapping #####

            if (bLogService)
            {
                dcLogService.LogError(@"           Embedding Images: Start", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }
            // Each image is matched by name against every template field. A match draws it. No
            // match adds two lines to alNotFoundInTemplate telling the user which field to add.
            for (int intIdx = 0; intIdx < arrImagePaths.Length; intIdx++)
            {
                string strImageField = arrImagePaths[intIdx];
                // Strips the directory: "C:\imgs\Logo.png" becomes "Logo.png". A path without "."
                // makes the next Substring throw with length -1, which ends the whole run in the
                // outer catch.
                strImageField = strImageField.Substring(strImageField.LastIndexOf(@"\") + 1);
                strImageField = strImageField.Substring(0, strImageField.LastIndexOf("."));
                bFound = false;
                
                for (intOutterCnt = 0; intOutterCnt < form.Fields.Count; intOutterCnt++)
                {
                    if (form.Fields[intOutterCnt].Name == strImageField)
                    {
                        // The bare field name is recorded so the comparison step removes it from
                        // alFieldsInTemplateNotMapped.
                        alFoundInTemplate.Add(strImageField);
                        bFound = true;
                        break;
                    }
                }

                if (bFound)
                {                   
                    bFound = false;
                    alFoundInTemplate.Add(@"    Image " + strImageField + " Mapped Correctly");
                    
                    if (arrImagePaths[intIdx].Length > 0)
                    {
                        oField = pdfDocument.Form.Fields[strImageField];
                        // GetOriginalPageNumber is 1-based while Pages is indexed from 0, hence
                        // the -1. The image goes on the page that holds the field.
                        pTempPage = mdocument.Pages[oField.GetOriginalPageNumber() - 1];

                        // The image is placed at the field's X and Y on that page and sized to the
                        // field's width and height, so it covers the field's box.
                        DocImage = new ceTe.DynamicPDF.PageElements.Image(arrImagePaths[intIdx], pdfDocument.Form.Fields[strImageField].GetX(pTempPage), pdfDocument.Form.Fields[strImageField].GetY(pTempPage));
                        DocImage.SetSize(pdfDocument.Form.Fields[strImageField].Width, pdfDocument.Form.Fields[strImageField].Height);
                        mdocument.Pages[oField.GetOriginalPageNumber() - 1].Elements.Add(DocImage);
                        if (bLogService)
                        {
                            dcLogService.LogError(@"           Embedding Image " + strImageField + ": Embedded Successful", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                        }
                    }
                    else
                    {
                        alFoundInTemplate.Add(@"    No Images to Embed in test output");
                        if (bLogService)
                        {
                            dcLogService.LogError(@"           Embedding Images: No valid images found to embed", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                        }
                    }
                }
                else
                {
                    alNotFoundInTemplate.Add(@"    " + strImageField + " Field Not Found");
                    alNotFoundInTemplate.Add(@"    Add A Field Named """ + strImageField + @""" To The Template");
                    if (bLogService)
                    {
                        dcLogService.LogError(@"           Embedding Images: Field """ + strImageField + @""" not found on PDF", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    }
                }
            }
            if (bLogService)
            {
                dcLogService.LogError(@"           Embedding Images: End", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }

            //##### END: Images Mapping #####

            //##### START: EmbeddedImage Mapping #####

            if (bLogService)
            {
                dcLogService.LogError(@"           Embeding Image: Start", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }
            // bFound is false here, since the image loop resets it after every match. This search
            // looks only for the fixed name "EmbeddedImage".
            for (intOutterCnt = 0; intOutterCnt <= form.Fields.Count - 1; intOutterCnt++)
            {
                if (form.Fields[intOutterCnt].Name == "EmbeddedImage")
                {
                    alFoundInTemplate.Add("EmbeddedImage");
                    bFound = true;
                    break;
                }
            }
            
            if (bFound)
            {
                bFound = false;
                alFoundInTemplate.Add(@"    Embedded Image Mapped Correctly");
                // Without a path, the field counts as found but nothing is drawn, and only an
                // informational line is added.
                if (strEmbeddedImagePath.Length > 0)
                {
                    oField = pdfDocument.Form.Fields["EmbeddedImage"];
                    pTempPage = mdocument.Pages[oField.GetOriginalPageNumber() - 1];
                    // Uses the same placement as the per-file images: field X and Y on the field's
                    // page, scaled to the field's box.
                    EmbeddedImage = new ceTe.DynamicPDF.PageElements.Image(strEmbeddedImagePath, pdfDocument.Form.Fields["EmbeddedImage"].GetX(pTempPage), pdfDocument.Form.Fields["EmbeddedImage"].GetY(pTempPage));
                    EmbeddedImage.SetSize(pdfDocument.Form.Fields["EmbeddedImage"].Width, pdfDocument.Form.Fields["EmbeddedImage"].Height);
                    mdocument.Pages[oField.GetOriginalPageNumber() - 1].Elements.Add(EmbeddedImage);
                    if (bLogService)
                    {
                        dcLogService.LogError(@"           Embeding Image: Embedded Successful", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    }
                }
                else
                {
                    alFoundInTemplate.Add(@"    No Images to Embed in test output");
                    if (bLogService)
                    {
                        dcLogService.LogError(@"           Embeding Image: No valid images found to embed", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    }
                }
            }
            else
            {
                alNotFoundInTemplate.Add(@"    Embedded Image Field Not Found");
                alNotFoundInTemplate.Add(@"    Add A Field Named ""EmbeddedImage"" To The Template");

                if (bLogService)
                {
                    dcLogService.LogError(@"           Embeding Image: Field ""Embedded Image "" not found on PDF", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }
            }
            if (bLogService)
            {
                dcLogService.LogError(@"           Embeding Image: End", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }

            //##### END: EmbeddedImage Mapping #####

            //############################################################

            //##### START: API Configured Barcodes #####

            if (objBarcodes.Length > 0)
            {
                if (bLogService)
                {
                    dcLogService.LogError(@"           Barcode Mapping: Start", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }
                // For each configured barcode, the field name is looked up in alFFWithMultiValue
                // to find the value to encode. A barcode whose name is not among the requested
                // fields is skipped with only a log line.
                for (intOutterCnt = 0; intOutterCnt <= objBarcodes.Length - 1; intOutterCnt++)
                {
                    for (intInnerCnt = 0; intInnerCnt <=  alFFWithMultiValue.Count - 1; intInnerCnt++)
                    {
                        if (alFFWithMultiValue[intInnerCnt].ToString() == objBarcodes[intOutterCnt][0].ToString())
                        {
                            try
                            {
                                // A lookup that throws or yields null leaves bFound false, so the
                                // barcode is treated as absent from the template.
                                oField = pdfDocument.Form.Fields[objBarcodes[intOutterCnt][0].ToString()];
                                if (oField != null)
                                {
                                    bFound = true;
                                }
                                break;
                            }
                            catch { break; }
                        }
                    }

                    if (bFound)
                    {
                        bFound = false;

                        // Recorded twice: in alFoundInTemplate for the not-mapped comparison, and
                        // in alFoundBarcodes to keep the value-mapping loop off this field.
                        alFoundInTemplate.Add(objBarcodes[intOutterCnt][0].ToString());
                        alFoundBarcodes.Add(objBarcodes[intOutterCnt][0].ToString());

                        if (bLogService)
                        {
                            dcLogService.LogError(@"           Barcode Generation: Setting Field - " + objBarcodes[intOutterCnt][0].ToString() + @"    Value - " + alFormValues[intInnerCnt].ToString(), "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                        }
                        // Row columns 1 and 2 supply the barcode type and the show-text flag. The
                        // return value is ignored, so a failed barcode still counts as found.
                        AddBarcodeToPDF(alFormValues[intInnerCnt].ToString(), objBarcodes[intOutterCnt][0].ToString(), objBarcodes[intOutterCnt][1].ToString(), objBarcodes[intOutterCnt][2].ToString(), ref mdocument, ref pdfDocument, alMonitoringLogs);
                    } 
                    else
                    {
                        if (bLogService)
                        {
                            dcLogService.LogError(@"           Barcode Mapping: Template does not contain Barcode flag: " + objBarcodes[intOutterCnt][0].ToString(), "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                        }
                    }
                }
                if (bLogService)
                {
                    dcLogService.LogError(@"           Barcode Mapping: End", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }
            }

            //##### END: API Configured Barcodes #####

            //############################################################

            //##### START: API Configured Fields #####


            object[] objFound = alFoundBarcodes.ToArray();
            // Sorted with the default comparer so Array.BinarySearch below, which uses the same
            // comparer, can test membership.
            Array.Sort(objFound);

            if (bLogService)
            {
                dcLogService.LogError(@"           Field Mapping: Start", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }
            // The "IgnoreDateFields" app setting lists field names separated by "|", and those
            // fields keep their date text unchanged. If the key is missing, Split is called on
            // null, the run fails in the outer catch, and no file is written.
            string strCfgIgnoreDateFields = ConfigurationManager.AppSettings["IgnoreDateFields"];
            string[] strIgnoreDateFields = strCfgIgnoreDateFields.Split('|');
            for (intOutterCnt = 0; intOutterCnt <= alFFWithMultiValue.Count - 1; intOutterCnt++)
            {
                string strFormField = alFFWithMultiValue[intOutterCnt].ToString();
                // A non-negative result means the field already received a barcode, so its value
                // is not also written as text.
                if (Array.BinarySearch(objFound, alFFWithMultiValue[intOutterCnt]) >= 0){ continue; }

                if (strFormField.StartsWith("rb_"))
                {
                    //Convention DsTE MultiChoice Radio Button Pattern: rb_{MC Name}_{MC Field}_{Index}
                    // - {MC Name} Is the name of the segment or multi-choice that the field is part of
                    // - {MC Field} Is an optional designated name for a group of radio buttons to belong to.
                    // - {Index} Is an integer value that indicates the index of the radio button based on the forms separator or row separator depending on the object.
                    // Examples: 
                    // - rb_DMTy_0 = Radio button is part of the DMTy segment and should always be the first radio button for each record.
                    // - rb_DMTy_SA_1 = Radio button is part of the DMTy segment and is part of the Status Alert field.

                    strFormField = "";
                    // Example: field "rb_DMTy_SA_1" with value "Open Item" splits into [rb, DMTy,
                    // SA, 1]. The last part becomes "OpenItem_1", and rejoining gives
                    // "rb_DMTy_SA_OpenItem_1". With more than two parts and a numeric last part,
                    // the value is inserted just before the index.
                    string[] strSplitField = alFFWithMultiValue[intOutterCnt].ToString().Split(cSplitFlags);
                    if (strSplitField.Length > 2 && isInteger(strSplitField[strSplitField.Length - 1]))
                    {                        
                        strSplitField[strSplitField.Length - 1] = alFormValues[intOutterCnt].ToString().Replace(@" ", "") + "_" + strSplitField[strSplitField.Length - 1];

                        for (intInnerCnt = 0; intInnerCnt <= strSplitField.Length - 1; intInnerCnt++)
                        {
                            // Every part is followed by "_", so the joined name ends with one
                            // extra underscore, which the next line removes.
                            strFormField = strFormField + strSplitField[intInnerCnt] + "_";
                        }
                        strFormField = strFormField.Remove(strFormField.Length - 1, 1);
                    }
                    else
                    {
                        // No trailing index: the value, with spaces removed, is appended.
                        // "rb_Status" with value "Yes" becomes "rb_Status_Yes".
                        strFormField = alFFWithMultiValue[intOutterCnt].ToString() + "_" + alFormValues[intOutterCnt].ToString().Replace(" ", "");
                    }

                    try
                    {
                        // A composed name with no matching field throws, and the empty catch
                        // absorbs it. bFound then stays false and the composed name, not the
                        // original, is reported as missing.
                        form.Fields[strFormField].Value = "Yes";
                        if (bLogService)
                        {
                            dcLogService.LogError(@"           Field Mapping: Setting Field - " + form.Fields[strFormField].Name + @"    Value - Yes", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                        }
                        bFound = true;
                    }
                    catch { }
                }
                else if (strFormField.StartsWith("cb_"))
                {
                    //Convention DsTE MultiChoice Checkbox Pattern: cb_{MC Name}_{Index}
                    // - {MC Name} Is the name of the segment or multi-choice that the field is part of

                    string[] strSplitField = alFormValues[intOutterCnt].ToString().Split(cTrimFlags);

                    for (intInnerCnt = 0; intInnerCnt <= strSplitField.Length - 1; intInnerCnt++)
                    {
                        strFormField = alFFWithMultiValue[intOutterCnt].ToString();

                        // "cb_" already puts an underscore at index 2, so > 2 asks for a later
                        // one. Example: "cb_Opts_2" with value "A B" yields "cb_Opts_A_2" and
                        // "cb_Opts_B_2". "cb_Opts" yields "cb_Opts_A" and "cb_Opts_B". Underscores
                        // inside a token are removed.
                        if (strFormField.LastIndexOf("_") > 2 && isInteger(strFormField.Substring(strFormField.LastIndexOf("_") + 1)))
                        {
                            strFormField = strFormField.Substring(0, strFormField.LastIndexOf("_")) + "_" + strSplitField[intInnerCnt].Replace("_", "") + strFormField.Substring(strFormField.LastIndexOf("_"), strFormField.Length - strFormField.LastIndexOf("_"));
                        }
                        else
                        {
                            strFormField = strFormField + "_" + strSplitField[intInnerCnt].Replace("_", "");
                        }

                        try
                        {
                            form.Fields[strFormField].Value = "Yes";
                            if (bLogService)
                            {
                                dcLogService.LogError(@"           Field Mapping: Setting Field - " + form.Fields[strFormField].Name + @"    Value - Yes", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                            }
                            // Each checkbox that was set is recorded here directly. bFound is
                            // never set in this branch, and misses are not reported (see below).
                            alFoundInTemplate.Add(strFormField);                            
                        }
                        catch { }
                    }
                }
                else
                {
                    try
                    {
                        // Dates are rewritten unless the field name appears in the ignore list,
                        // compared without regard to case. Any exception here, including a missing
                        // field, is swallowed and leaves bFound false.
                        if (cSettings.IsYYYYMMDD(alFormValues[intOutterCnt].ToString()) && !strIgnoreDateFields.Contains(strFormField, StringComparer.OrdinalIgnoreCase))
                        {
                            // Takes the text from index 5 on, a dash, then the first four
                            // characters. For a value laid out as yyyy-mm-dd, this yields
                            // mm-dd-yyyy. The result is stored back into alFormValues before the
                            // field is set.
                            alFormValues[intOutterCnt] = alFormValues[intOutterCnt].ToString().Substring(5) + "-" + alFormValues[intOutterCnt].ToString().Substring(0, 4);
                        }
                        form.Fields[strFormField].Value = alFormValues[intOutterCnt].ToString();
                        if (bLogService)
                        {
                            dcLogService.LogError(@"           Field Mapping: Setting Field - " + form.Fields[strFormField].Name + @"    Value - " + alFormValues[intOutterCnt].ToString(), "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                        }
                        bFound = true;
                    }
                    catch { }
                }

                // Covers the radio and plain-field branches. The radio branch records the composed
                // name, not the requested one.
                if (bFound)
                {                    
                    bFound = false;
                    alFoundInTemplate.Add(strFormField);
                }
                else
                {
                    // Checkbox names are excluded because their branch never sets bFound, and
                    // listing them would report every checkbox group as missing.
                    if (!strFormField.StartsWith("cb_"))
                    {
                        alNotFoundInTemplate.Add(strFormField);
                    }
                }
            }
            

            //##### END: API Configured Fields #####

            //############################################################

            //##### START: API vs PDF comparison #####

            for (intOutterCnt = 0; intOutterCnt <= form.Fields.Count - 1; intOutterCnt++)
            {
                // Starts from every template field name and then subtracts whatever was recorded
                // as found. The remainder is the set of template fields this run left untouched.
                alFieldsInTemplateNotMapped.Add(form.Fields[intOutterCnt].Name);
            }

            for (intOutterCnt = 0; intOutterCnt <= alFoundInTemplate.Count - 1; intOutterCnt++)
            {
                // ArrayList.Remove deletes only the first equal entry and does nothing when there
                // is no match. The status lines in alFoundInTemplate therefore have no effect
                // here.
                alFieldsInTemplateNotMapped.Remove(alFoundInTemplate[intOutterCnt]);
            }
            if (bLogService)
            {
                dcLogService.LogError(@"           Field Mapping: End", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }

            //##### END: API vs PDF comparison #####

            //############################################################

            mdocument.Draw(strPDFOutputPath);

        }
        catch (Exception exc)
        {
            // Any failure returns false and nothing is written, unless Draw itself was the step
            // that failed. The result lists keep whatever was gathered up to that point.
            bResult = false;
            if (bLogService)
            {
                dcLogService.LogError(@"CreatePDFForm - CSettings.cs - Error Caught:" + exc.Message, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(@" " + exc.Source, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(@" " + exc.StackTrace, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(@"---------------------------------------------------------------------", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }
            else
            {
                DebugOut dc = new DebugOut();
                dc.LogError(@"CreatePDFForm - CSettings.cs - Error Caught:" + exc.Message, "FormItLib");
                dc.LogError(@" " + exc.Source, "FormItLib");
                dc.LogError(@" " + exc.StackTrace, "FormItLib");
                dc.LogError(@"---------------------------------------------------------------------", "FormItLib");
            }

        }

        // Runs after both a normal finish and a caught exception, but not after the XFA early
        // return inside the try.
        if (bLogService)
        {
            dcLogService.LogError(@"        Creating PDF: End", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
        }


        return bResult;
    }

    /// <summary>
    /// Relies on int.Parse throwing. Surrounding whitespace and a sign are accepted, so " 7" and
    /// "-3" give true. "1.5", "", null and values beyond the Int32 range give false.
    /// </summary>
    public bool isInteger(string strInt)
    {
        try
        {
            int.Parse(strInt);
            return true;
        }
        catch (Exception) { return false; }
    }

    /// <summary>
    /// Draws one barcode encoding strValue over the form field strField. The field is looked up in
    /// pdfDocument, and drawing goes onto pdfMDocument. Returns false if the lookup throws or any
    /// PDFCreateBarcode call fails.
    /// </summary>
    public bool AddBarcodeToPDF(string strValue, string strField, string strFont, string strShowText, ref MergeDocument pdfMDocument, ref PdfDocument pdfDocument, ArrayList alMonitoringLogs)
    {
        int intCnt = 0;
        bool bResult = true;
        PdfFormField barcodeField;

        try
        {
            ceTe.DynamicPDF.Document.AddLicense("YOUR-DYNAMICPDF-LICENSE-KEY");

            barcodeField = pdfDocument.Form.Fields[strField];

            // A field with child fields gets one barcode per child, each placed at its own child's
            // position and page.
            if (barcodeField.HasChildFields)
            {
                for (intCnt = 0; intCnt <= barcodeField.ChildFields.Count - 1; intCnt++)
                {
                    bResult = PDFCreateBarcode(strValue, strField, strFont, strShowText, ref pdfMDocument, ref pdfDocument, barcodeField.ChildFields[intCnt], alMonitoringLogs);

                    // Stops at the first failed child. Barcodes already added for earlier children
                    // stay on the pages.
                    if (!bResult) { break; }
                }
            }
            else
            {
                bResult = PDFCreateBarcode(strValue, strField, strFont, strShowText, ref pdfMDocument, ref pdfDocument, barcodeField, alMonitoringLogs);
            }

            return bResult;
        }
        catch (Exception exc)
        {
            if (bLogService)
            {
                dcLogService.LogError(@"AddBarcodeToPDF - CSettings.cs - Error Caught:" + exc.Message, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(@" " + exc.Source, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(@" " + exc.StackTrace, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(@"---------------------------------------------------------------------", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }
            else
            {
                DebugOut dc = new DebugOut();
                dc.LogError(@"AddBarcodeToPDF - CSettings.cs - Error Caught:" + exc.Message, "FormItLib");
                dc.LogError(@" " + exc.Source, "FormItLib");
                dc.LogError(@" " + exc.StackTrace, "FormItLib");
                dc.LogError(@"---------------------------------------------------------------------", "FormItLib");
            }
            return false;
        }
    }

    /// <summary>
    /// Builds a barcode of the type named by strFont at the given field's position and adds it to
    /// that field's page. Returns false without drawing when cOutput.ValidBarcodeValue rejects the
    /// value for that type, and also on any exception.
    /// </summary>
    private bool PDFCreateBarcode(string strValue, string strField, string strFont, string strShowText, ref MergeDocument pdfMDocument, ref PdfDocument pdfDocument, PdfFormField pdfFormField, ArrayList alMonitoringLogs)
    {
        try
        {
            if (cOutput.ValidBarcodeValue(strValue, strFont))
            {
                ceTe.DynamicPDF.Document.AddLicense("YOUR-DYNAMICPDF-LICENSE-KEY");

                ceTe.DynamicPDF.Page pTempPage = pdfMDocument.Pages[pdfFormField.GetOriginalPageNumber() - 1];


                BarCode BarCode = null;
                Codabar oCodabar;
                Code128 oCode128;
                Code25 oCode25;
                Code39 oCode39;
                Ean13 oEan13;
                Ean13Sup2 oEan13Sup2;
                Ean13Sup5 oEan13Sup5;
                Ean8 oEan8;
                Ean8Sup2 oEan8Sup2;
                Ean8Sup5 oEan8Sup5;
                Interleaved25 oInterleaved25;
                MacroPdf417 oMacroPdf417 = null;
                Pdf417 oPdf417 = null;
                Postnet oPostnet;
                UpcVersionA oUpcVersionA;
                UpcVersionASup2 oUpcVersionASup2;
                UpcVersionASup5 oUpcVersionASup5;
                UpcVersionE oUpcVersionE;
                UpcVersionESup2 oUpcVersionESup2;
                UpcVersionESup5 oUpcVersionESup5;

                bool bShowString;

                bShowString = false;
                // Only "yes" or "true", in any letter case, turn on the human-readable text. Empty
                // or any other text leaves it off.
                if (strShowText.Length == 0)
                {
                    bShowString = false;
                }
                else if (strShowText.ToLower() == "yes" | strShowText.ToLower() == "true")
                {
                    bShowString = true;
                }
                else
                {
                    bShowString = false;
                }

                // X and Y are measured on the field's page in the merge document, so the barcode
                // starts at the field's position. Only the linear types below also use the field's
                // height.
                float fltX = pdfFormField.GetX(pTempPage);
                float fltY = pdfFormField.GetY(pTempPage);
                float fltHeight = pdfFormField.Height;

                // Codabar, Code 128, Code 25, Code 39 and Interleaved 25 take the field height and
                // honour the show-text flag. The EAN/JAN, UPC and Postnet types take only a
                // position. The type text must match a case exactly, including spaces and
                // punctuation.
                switch (strFont)
                {
                    case "Codabar":
                        oCodabar = new Codabar(strValue, fltX, fltY, fltHeight);
                        oCodabar.ShowText = bShowString;
                        BarCode = oCodabar;
                        break;
                    case "Code 128":
                        oCode128 = new Code128(strValue, fltX, fltY, fltHeight);
                        oCode128.ShowText = bShowString;
                        BarCode = oCode128;
                        break;
                    case "Code 25":
                        oCode25 = new Code25(strValue, fltX, fltY, fltHeight);
                        oCode25.ShowText = bShowString;
                        BarCode = oCode25;
                        break;
                    case "Code 39":
                        oCode39 = new Code39(strValue, fltX, fltY, fltHeight);
                        oCode39.ShowText = bShowString;
                        BarCode = oCode39;
                        break;
                    case "EAN/JAN 13":
                        oEan13 = new Ean13(strValue, fltX, fltY);
                        BarCode = oEan13;
                        break;
                    case "EAN/JAN 13, 2 Digit Supplement":
                        oEan13Sup2 = new Ean13Sup2(strValue, fltX, fltY);
                        BarCode = oEan13Sup2;
                        break;
                    case "EAN/JAN 13, 5 Digit Supplement":
                        oEan13Sup5 = new Ean13Sup5(strValue, fltX, fltY);
                        BarCode = oEan13Sup5;
                        break;
                    case "EAN/JAN 8":
                        oEan8 = new Ean8(strValue, fltX, fltY);
                        BarCode = oEan8;
                        break;
                    case "EAN/JAN 8, 2 Digit Supplement":
                        oEan8Sup2 = new Ean8Sup2(strValue, fltX, fltY);
                        BarCode = oEan8Sup2;
                        break;
                    case "EAN/JAN 8, 5 Digit Supplement":
                        oEan8Sup5 = new Ean8Sup5(strValue, fltX, fltY);
                        BarCode = oEan8Sup5;
                        break;
                    case "Interleaved 25":
                        oInterleaved25 = new Interleaved25(strValue, fltX, fltY, fltHeight);
                        oInterleaved25.ShowText = bShowString;
                        BarCode = oInterleaved25;
                        break;
                    case "MacroPdf 417":
                        // The two PDF417 variants are held in their own variables rather than in
                        // BarCode, and each is added to the page separately below.
                        oMacroPdf417 = new MacroPdf417(strValue, fltX, fltY, 2, 2);
                        break;
                    case "Pdf 417":
                        oPdf417 = new Pdf417(strValue, fltX, fltY, 2, 2);
                        break;
                    case "Postnet":
                        oPostnet = new Postnet(strValue, fltX, fltY);
                        BarCode = oPostnet;
                        break;
                    case "UPC v.A":
                        oUpcVersionA = new UpcVersionA(strValue, fltX, fltY);
                        BarCode = oUpcVersionA;
                        break;
                    case "UPC v.A, 2 Digit Supplement":
                        oUpcVersionASup2 = new UpcVersionASup2(strValue, fltX, fltY);
                        BarCode = oUpcVersionASup2;
                        break;
                    case "UPC v.A, 5 Digit Supplement":
                        oUpcVersionASup5 = new UpcVersionASup5(strValue, fltX, fltY);
                        BarCode = oUpcVersionASup5;
                        break;
                    case "UPC v.E":
                        oUpcVersionE = new UpcVersionE(strValue, fltX, fltY);
                        BarCode = oUpcVersionE;
                        break;
                    case "UPC v.E, 2 Digit Supplement":
                        oUpcVersionESup2 = new UpcVersionESup2(strValue, fltX, fltY);
                        BarCode = oUpcVersionESup2;
                        break;
                    case "UPC v.E, 5 Digit Supplement":
                        oUpcVersionESup5 = new UpcVersionESup5(strValue, fltX, fltY);
                        BarCode = oUpcVersionESup5;
                        break;
                    default:
                        break;
                }


                // The element is added on the page holding the field, with the same 1-based to
                // 0-based page conversion used elsewhere.
                if (strFont == "MacroPdf 417")
                {
                    pdfMDocument.Pages[pdfFormField.GetOriginalPageNumber() - 1].Elements.Add(oMacroPdf417);
                }
                else if (strFont == "Pdf 417")
                {
                    pdfMDocument.Pages[pdfFormField.GetOriginalPageNumber() - 1].Elements.Add(oPdf417);
                }
                else
                {
                    pdfMDocument.Pages[pdfFormField.GetOriginalPageNumber() - 1].Elements.Add(BarCode);
                }

                return true;
            }

            return false;
        }
        catch (Exception exc)
        {
            if (bLogService)
            {
                dcLogService.LogError(@"PDFCreateBarcode - CSettings.cs - Error Caught:" + exc.Message, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(@" " + exc.Source, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(@" " + exc.StackTrace, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(@"---------------------------------------------------------------------", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }
            else
            {
                DebugOut dc = new DebugOut();
                dc.LogError(@"PDFCreateBarcode - CSettings.cs - Error Caught:" + exc.Message, "FormItLib");
                dc.LogError(@" " + exc.Source, "FormItLib");
                dc.LogError(@" " + exc.StackTrace, "FormItLib");
                dc.LogError(@"---------------------------------------------------------------------", "FormItLib");
            }
            return false;
        }
    }

    /// <summary>
    /// Returns the template's field names in form order. On an XFA template, it returns a single
    /// error sentence instead; on any exception, it returns a single "ERROR:" line. Callers
    /// recognise failure only by that text in the list.
    /// </summary>
    public ArrayList GetPDFFormFieldList(ArrayList alMonitoringLogs)
    {
        ArrayList alReturn = new ArrayList();
        int intCnt = 0;


        try
        {
            ceTe.DynamicPDF.Document.AddLicense("YOUR-DYNAMICPDF-LICENSE-KEY");

            MergeDocument mdocument = null;
            ceTe.DynamicPDF.Forms.Form form = null;

            // Opens the template directly by path, rather than from a byte buffer as CreatePDFForm
            // does. It only reads field names and draws nothing.
            mdocument = new MergeDocument(strPDFTemplatePath);
            form = mdocument.Form;

            if (form.Fields.Count > 0 && form.Fields[0].Name == "topmostSubform[0]")
            {
                if (bLogService)
                {
                    dcLogService.LogError(@"           ERROR: The template PDF appears to be a XFA", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    dcLogService.LogError(@"           ""LiveCycle"" Form.  Please use an AcroForm", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    dcLogService.LogError(@"           PDF form.", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }
                // Appends to alNotFoundInTemplate without clearing it, so these lines add to
                // whatever a previous run left there.
                alNotFoundInTemplate.Add("ERROR: The template PDF appears to be a XFA");
                alNotFoundInTemplate.Add(@"""LiveCycle"" Form. Please use an AcroForm");
                alNotFoundInTemplate.Add(@"PDF form.");
                alReturn.Add("ERROR: The template PDF appears to be a XFA \"LiveCycle\" Form. Please use an AcroForm PDF form.");
                return alReturn;
            }

            for (intCnt = 0; intCnt <= form.Fields.Count - 1; intCnt++)
            {
                alReturn.Add(form.Fields[intCnt].Name);
            }
        }
        catch (Exception exc)
        {
            // Errors from this method always go to the default DebugOut log, whatever bLogService
            // is set to.
            DebugOut dc = new DebugOut();
            dc.LogError(@"GetPDFFormFieldList - CSettings.cs - Error Caught:" + exc.Message, "FormItLib");
            dc.LogError(@" " + exc.Source, "FormItLib");
            dc.LogError(@" " + exc.StackTrace, "FormItLib");
            dc.LogError(@"---------------------------------------------------------------------", "FormItLib");
            alReturn.Add("ERROR: Reading the PDF Template Fields.");
        }
        return alReturn;
    }
}

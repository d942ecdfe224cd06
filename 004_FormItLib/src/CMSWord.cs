/*
 * Fills a Word (.docx) template with submitted form data using the Open XML SDK. CreateWordForm
 * opens the template for editing and joins every body Text node into one string, keeping a table
 * of where each node starts. It then finds markers of the form **name** in that string. Named
 * images, then barcodes rendered to JPEG through DynamicPDF, are placed as inline drawings. Each
 * form field then either ticks matching checkboxes (names starting rb_ or cb_) or has its text
 * markers replaced by its value, and any leftover markers are erased. Every handled marker is
 * overwritten with X's in the joined string, so offsets stay valid and later passes skip it. The
 * edited template is saved, copied to the output path plus ".docx", and deleted; a separate
 * routine converts a document to TIFF and optionally PDF.
 */
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using W = DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using System.Collections.Generic;

/// <summary>
/// One instance holds the state of one generation run in shared fields. Callers fill the public
/// inputs, then call CreateWordForm. EmbedImage and the barcode and field passes all read and
/// change totString, nodeMap and textNodes, which CreateWordForm builds first, so none of them can
/// run on its own before that.
/// </summary>
public class CMSWord
{
    /// <summary>
    /// Open between a successful OpenWordDocument and the save near the end of CreateWordForm; set
    /// back to null after a successful run.
    /// </summary>
    private WordprocessingDocument wordDoc = null;

    /// <summary>
    /// Path of the .docx to fill. It is opened for editing, changed in place, copied to the output
    /// and then deleted, so the file at this path is used up by each run.
    /// </summary>
    public object objWordTemplatePath = null;
    /// <summary>
    /// On entry, the output path without an extension. CreatePDFBarcode also treats this value as a
    /// scratch directory. CreateWordForm appends ".docx" after the copy, and ConvertWordDocument
    /// replaces it with the .tif or .pdf path it writes.
    /// </summary>
    public   object objWordOutputPath = null;
    /// <summary>
    /// Field names, parallel by index with alFormValues: entry i here names the value at entry i
    /// there. Barcode rows and checkbox names are matched against these entries.
    /// </summary>
    public ArrayList alFFWithMultiValue = new ArrayList();
    /// <summary>
    /// Field values, read with ToString. Values judged to be dates are rewritten in place by
    /// CreateWordForm before they are written into the document.
    /// </summary>
    public  ArrayList alFormValues = new ArrayList();
    public FormSubmissionSettings fsSelectedForm = new FormSubmissionSettings();
    public   object[][] objFieldMapping = null;
    /// <summary>
    /// Rows of barcode settings: [0] is the field name, which must also be in alFFWithMultiValue to
    /// supply the value; [1] is the barcode type matched in CreatePDFBarcode's switch; [2] is "Yes"
    /// to print the human-readable text. Must be non-null when CreateWordForm runs, even if empty.
    /// </summary>
    public   object[][] objBarcodes = null;
    /// <summary>
    /// Each path's file name, without its directory or extension, becomes the marker to replace, so
    /// a path ending in "\Logo.jpg" fills **Logo**.
    /// </summary>
    public string[] arrImagePaths;
    /// <summary>
    /// When non-empty, this image replaces every **EmbeddedImage** marker.
    /// </summary>
    public string strEmbeddedImagePath = "";

    public object objMissing = System.Reflection.Missing.Value;
    public object objFalse = false;
    public object objTrue = true;
    public COutput cOutput = new COutput();
    /// <summary>
    /// All body text joined in document order. Consumed markers are overwritten with the same
    /// number of 'X' characters, so the string's length and every offset in nodeMap stay unchanged.
    /// </summary>
    public string totString;
    /// <summary>
    /// A deferred query over the body, so each ElementAt call walks the tree again and sees Text
    /// nodes inserted by earlier steps. That is why nodeMap gains an entry whenever a run is split.
    /// </summary>
    private IEnumerable<Text> textNodes;
    /// <summary>
    /// nodeMap[i] is the offset in totString where textNodes[i] begins, in ascending order; a
    /// match's start and end offsets are mapped back to node indexes through it.
    /// </summary>
    private List<int> nodeMap;
    /// <summary>
    /// When true, progress and errors go to the service log at strServiceLogPath together with the
    /// monitoring tasks; when false, errors go through a fresh DebugOut under "FormItLib" and
    /// progress is not logged.
    /// </summary>
    public bool bLogService = false;
    public string strServiceLogPath = "";
    public DebugOut dcLogService = new DebugOut();
    /// <summary>
    /// Names whose markers or checkboxes were found in this run; cleared at the start of each
    /// CreateWordForm, together with the next two lists.
    /// </summary>
    public ArrayList alFoundInTemplate = new ArrayList();
    /// <summary>
    /// Field names with no marker or checkbox in the template; cb_ names are never added here.
    /// </summary>
    public ArrayList alNotFoundInTemplate = new ArrayList();
    public ArrayList alFieldsInTemplateNotMapped = new ArrayList();

    /// <summary>
    /// Runs the whole fill and returns true only if the template opened and every step completed
    /// without an exception. The order matters: images first, then barcodes, then ordinary fields,
    /// then cleanup. Each pass turns the markers it handles into X's, so a barcode field's marker
    /// is no longer there when the field pass searches for the same name. Returns false, with no
    /// files touched, when the document cannot be opened.
    /// </summary>
    public bool CreateWordForm()
    {
        //join node text
        bool bSuccess = true;
        bool bFound = false;
        bool bEmbedImage = true;
        int intFFCounter = 0;
        int intFFCounter2 = 0;
        int intFFCounter3 = 0;
        int intFFCounter4 = 0;
        char[] delim = { ' ' };
        char[] delimUline = { '_' };
        int intIndex = 0;
        int intStartIndex = 0;
        int intEndIndex = 0;
        Settings clsSettings = new Settings();

        // The monitoring task list is passed to most service log calls in this method and to the
        // helpers it calls.
        ArrayList alMonitoringLogs = clsSettings.GetAllMonitoringTasks();

        try
        {
            // Result lists are emptied so they describe only this run, even when the same instance
            // is reused.
            alFoundInTemplate.Clear();
            alNotFoundInTemplate.Clear();
            alFieldsInTemplateNotMapped.Clear();

            if (bLogService == true)
            {
                dcLogService.LogError("        Creating DOC: Start - Using Template: " + objWordTemplatePath.ToString(), "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }

            // OpenWordDocument logs its own errors; on false the else branch below only marks
            // failure.
            if (OpenWordDocument(alMonitoringLogs))
            {
                totString = "";
                textNodes = wordDoc.MainDocumentPart.Document.Body.Descendants<Text>();
                nodeMap = new List<int>();

                //build text and mapping table
                for (int i = 0; i < textNodes.Count(); i++)
                {
                    // Records each node's starting offset before appending its text. For example,
                    // nodes "ab", "**na", "me**x" give nodeMap [0, 2, 6] and totString
                    // "ab**name**x", so a marker split across runs can still be found as one
                    // string.
                    nodeMap.Add(totString.Length);
                    totString += textNodes.ElementAt(i).InnerText;
                }

                // A match occupies totString from nodeStart up to but not including nodeEnd; -1
                // means no match yet.
                int nodeStart = -1;
                int nodeEnd = -1;
                int totIndexOf = 0;

                //Embed Doc Images
                if (bLogService == true)
                {
                    dcLogService.LogError("           Embedding Images: Start", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }
                // For each image path, the text after the last backslash and before the last dot
                // is the marker name. For example, "imgs\Logo.jpg" gives "Logo", and EmbedImage
                // then looks for "**Logo**".
                for (int i = 0; i < arrImagePaths.Length; i++)
                {
                    string strImgName = arrImagePaths[i];
                    int intSlashIndex = strImgName.LastIndexOf("\\");
                    strImgName = strImgName.Substring(intSlashIndex + 1);
                    int intDotIndex = strImgName.LastIndexOf(".");
                    strImgName = strImgName.Substring(0, intDotIndex);
                    string strImgPath = arrImagePaths[i];
                    EmbedImage(strImgName, strImgPath, alMonitoringLogs);
                }
                if (bLogService == true)
                {
                    dcLogService.LogError("           Embedding Images: End", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }

                //Embed Doc Image
                if (strEmbeddedImagePath.Length > 0)
                {
                    if (bLogService == true)
                    {
                        dcLogService.LogError("           Embedding Image: Start", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    }
                    // The single embedded image uses the fixed marker name "EmbeddedImage", and
                    // EmbedImage does nothing if that marker is absent.
                    EmbedImage("EmbeddedImage", strEmbeddedImagePath, alMonitoringLogs);
                    if (bLogService == true)
                    {
                        dcLogService.LogError("           Embedding Image: End", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    }
                }
                else if ((strEmbeddedImagePath.Length == 0) && (bLogService == true))
                {
                    dcLogService.LogError("           Embedding Image: No valid images found to embed", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }

                //Barcode
                if (objBarcodes.Length > 0 )
                {
                    if (bLogService == true)
                    {
                        dcLogService.LogError("           Barcode Mapping: Start", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    }
                    float intFontSize = 0;
                    // Each barcode row is handled on its own: find its value among the form
                    // fields, then replace every occurrence of its marker with a generated barcode
                    // picture.
                    for (intFFCounter = 0; intFFCounter <= objBarcodes.Length - 1; intFFCounter++)
                    {
                        string strMatchField = "**" + objBarcodes[intFFCounter][0].ToString() + "**";
                        // Looks for the barcode's name among the field names. On the first match
                        // it records whether the marker exists and breaks, leaving intFFCounter2
                        // at that index so the value can be read from alFormValues below.
                        for (intFFCounter2 = 0; intFFCounter2 <= alFFWithMultiValue.Count - 1; intFFCounter2++)
                        {
                            if (alFFWithMultiValue[intFFCounter2].ToString() == objBarcodes[intFFCounter][0].ToString())
                            {
                                if (totString.IndexOf(strMatchField) != -1)
                                {
                                    bFound = true;
                                }
                                else
                                {
                                    bFound = false;
                                }
                                break;
                            }
                        }
                        if (bFound == true)
                        {
                            // bFound is cleared right away so the next row starts unset; the loop
                            // below then handles every occurrence of the marker.
                            bFound = false;
                            totIndexOf = 0;
                            bEmbedImage = true;
                            while (bEmbedImage == true)
                            {
                                // Searching from totIndexOf, the end of the previous hit, finds
                                // each later occurrence once; the hit is also X'd out, so it
                                // cannot match again.
                                nodeStart = totString.IndexOf(strMatchField, totIndexOf);
                                nodeEnd = nodeStart + strMatchField.Length;

                                if (nodeStart >= 0)
                                {
                                    // Overwriting the marker with X's of equal length keeps every
                                    // nodeMap offset valid and keeps later passes, including the
                                    // cleanup regex, from seeing it.
                                    totString = totString.Substring(0, nodeStart) + new string('X', strMatchField.Length) + totString.Substring(nodeEnd);
                                    // Finds the node holding nodeStart, then from there the node
                                    // holding the last character before nodeEnd; the last node is
                                    // taken when nothing earlier matches. With nodeMap [0, 2, 6]
                                    // and a match at 2..10, the start is node 1 (2 <= 2 < 6) and
                                    // the end is node 2, the last one.
                                    for (int i = 0; i < nodeMap.Count; i++)
                                    {
                                        if (i + 1 == nodeMap.Count || (nodeMap[i] <= nodeStart && nodeStart < nodeMap[i + 1]))
                                        {
                                            intStartIndex = i;
                                            for (; i < nodeMap.Count; i++)
                                            {
                                                if (i + 1 == nodeMap.Count || (nodeMap[i] < nodeEnd && nodeEnd <= nodeMap[i + 1]))
                                                {
                                                    intEndIndex = i;
                                                    break;
                                                }
                                            }
                                            break;
                                        }
                                    }

                                    // Default size of 24 unless the run holding the marker's start
                                    // has a FontSize in its run properties, in which case that
                                    // stored value is parsed and used as it is.
                                    intFontSize = 24;
                                    RunProperties rProps = textNodes.ElementAt(intStartIndex).Parent.Elements<RunProperties>().FirstOrDefault();
                                    if (rProps != null)
                                    {
                                        var rsize = rProps.Elements<FontSize>().FirstOrDefault();
                                        if (rsize != null)
                                        {
                                            intFontSize = float.Parse(rsize.Val.Value);
                                        }
                                    }

                                    // The value comes from alFormValues at the index found above,
                                    // and the row supplies the type and the show-text flag.
                                    PDFBarcodeReturn clsPDFBarcodeReturn = CreatePDFBarcode(alFormValues[intFFCounter2].ToString(), objBarcodes[intFFCounter][0].ToString(),
                                    objBarcodes[intFFCounter][1].ToString(), intFontSize, objBarcodes[intFFCounter][2].ToString(), alMonitoringLogs);

                                    if (clsPDFBarcodeReturn.Success == true)
                                    {
                                        //Image Embed
                                        ImagePart imagePart = wordDoc.MainDocumentPart.AddImagePart(ImagePartType.Jpeg);
                                        // Adds a JPEG image part, copies the barcode file into it,
                                        // then takes the relationship id that the drawing's Blip
                                        // must reference.
                                        using (System.IO.FileStream stream = new System.IO.FileStream(clsPDFBarcodeReturn.JpgOutput, System.IO.FileMode.Open))
                                        {
                                            imagePart.FeedData(stream);
                                            stream.Close();
                                            stream.Dispose();
                                        }
                                        string relationshipId = wordDoc.MainDocumentPart.GetIdOfPart(imagePart);
                                        // The file is read again into memory only to get pixel
                                        // size and resolution; the image is disposed once those
                                        // four numbers are copied.
                                        System.Drawing.Image imgVariable = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(clsPDFBarcodeReturn.JpgOutput)));
                                        int intPNGWidth = imgVariable.Width;
                                        int intPNGHeight = imgVariable.Height;
                                        float flPNGHorizontalResolution = imgVariable.HorizontalResolution;
                                        float flPNGVerticalResolution = imgVariable.VerticalResolution;
                                        imgVariable.Dispose();
                                        // Size in EMUs, at 914,400 per inch, is pixels divided by
                                        // dots per inch times 914,400. For example, 300 pixels at
                                        // 96 dpi is 3.125 inches, which is 2,857,500 EMUs.
                                        long lnCX = (long)(intPNGWidth / flPNGHorizontalResolution * 914400f);
                                        long lnCY = (long)(intPNGHeight / flPNGVerticalResolution * 914400f);

                                        // An inline drawing sized to the image, with no wrap
                                        // distances or effect margins. Its picture fills the
                                        // bitmap into a plain rectangle of the same extents and
                                        // points to the image part through relationshipId.
                                        var element =
                                                new W.Drawing(
                                                    new DW.Inline(
                                                        new DW.Extent() { Cx = lnCX, Cy = lnCY },
                                                        new DW.EffectExtent()
                                                        {
                                                            LeftEdge = 0L,
                                                            TopEdge = 0L,
                                                            RightEdge = 0L,
                                                            BottomEdge = 0L
                                                        },
                                                        new DW.DocProperties()
                                                        {
                                                            Id = (UInt32Value)1U,
                                                            Name = "Barcode"
                                                        },
                                                        new DW.NonVisualGraphicFrameDrawingProperties(
                                                            new A.GraphicFrameLocks() { NoChangeAspect = true }),
                                                        new A.Graphic(
                                                            new A.GraphicData(
                                                                new PIC.Picture(
                                                                    new PIC.NonVisualPictureProperties(
                                                                        new PIC.NonVisualDrawingProperties()
                                                                        {
                                                                            Id = (UInt32Value)0U,
                                                                            Name = "Barcode.jpg"
                                                                        },
                                                                        new PIC.NonVisualPictureDrawingProperties()),
                                                                    new PIC.BlipFill(
                                                                        new A.Blip(
                                                                            new A.BlipExtensionList(
                                                                                new A.BlipExtension()
                                                                                {
                                                                                    Uri = "{28A0092B-C50C-407E-A947-70E740481C1F}"
                                                                                })
                                                                         )
                                                                        {
                                                                            Embed = relationshipId,
                                                                            CompressionState =
                                                                            A.BlipCompressionValues.Print
                                                                        },
                                                                        new A.Stretch(
                                                                            new A.FillRectangle())),
                                                                    new PIC.ShapeProperties(
                                                                        new A.Transform2D(
                                                                            new A.Offset() { X = 0L, Y = 0L },
                                                                            new A.Extents() { Cx = lnCX, Cy = lnCY }),
                                                                        new A.PresetGeometry(
                                                                            new A.AdjustValueList()
                                                                        )
                                                                        { Preset = A.ShapeTypeValues.Rectangle }))
                                                             )
                                                             { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                                                     )
                                                     {
                                                         DistanceFromTop = (UInt32Value)0U,
                                                         DistanceFromBottom = (UInt32Value)0U,
                                                         DistanceFromLeft = (UInt32Value)0U,
                                                         DistanceFromRight = (UInt32Value)0U
                                                     });

                                        // Marker inside one node: the node keeps the text before
                                        // the marker, and a new run after it holds the text that
                                        // followed. The drawing is inserted directly after the
                                        // original run, so it ends up between the two texts.
                                        if (intStartIndex == intEndIndex)
                                        {
                                            // The new run's text begins right after the marker.
                                            // For a node at offset 10 with text "Code: **Bar**
                                            // end", that is 10 + 6 + 7 = 23.
                                            int intIndexOfMatch = nodeMap[intStartIndex] + textNodes.ElementAt(intStartIndex).Text.IndexOf(strMatchField) + strMatchField.Length;
                                            // Inserting that offset keeps nodeMap aligned with the
                                            // query, which from now on also yields the new run's
                                            // Text node.
                                            nodeMap.Insert(intStartIndex + 1, intIndexOfMatch);
                                            string newText = textNodes.ElementAt(intStartIndex).Text.Substring(textNodes.ElementAt(intStartIndex).Text.IndexOf(strMatchField) + strMatchField.Length);
                                            textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.IndexOf(strMatchField));
                                            Text txtRemainder = new Text(newText);
                                            Run runRemainder = new Run(txtRemainder);
                                            textNodes.ElementAt(intStartIndex).Parent.InsertAfterSelf(runRemainder);
                                            textNodes.ElementAt(intStartIndex).Parent.InsertAfterSelf(element);

                                        }
                                        else
                                        {
                                            // Marker spread over several nodes: the start node is
                                            // cut before the "**" it ends with, or before a lone
                                            // '*' when the second asterisk sits in the next node.
                                            if (textNodes.ElementAt(intStartIndex).Text.Contains("**"))
                                            {
                                                textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.LastIndexOf("**"));
                                                // The drawing is inserted after the start node's run,
                                                // whether it held the full "**" or a lone '*'.
                                                textNodes.ElementAt(intStartIndex).Parent.InsertAfterSelf(element);
                                            }
                                            else
                                            {
                                                textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.LastIndexOf('*'));
                                                textNodes.ElementAt(intStartIndex).Parent.InsertAfterSelf(element);
                                            }
                                            // Nodes wholly inside the marker are emptied, not
                                            // removed, so node indexes and nodeMap stay aligned.
                                            for (intFFCounter3 = intStartIndex + 1; intFFCounter3 <= intEndIndex - 1; intFFCounter3++)
                                            {
                                                textNodes.ElementAt(intFFCounter3).Text = "";
                                            }
                                            // The end node keeps only what follows the closing
                                            // "**", or what follows its first '*' when that node
                                            // starts with the second half of the closing pair.
                                            if (textNodes.ElementAt(intEndIndex).Text.Contains("**"))
                                            {
                                                textNodes.ElementAt(intEndIndex).Text = textNodes.ElementAt(intEndIndex).Text.Substring(textNodes.ElementAt(intEndIndex).Text.IndexOf("**") + 2);
                                            }
                                            else
                                            {
                                                textNodes.ElementAt(intEndIndex).Text = textNodes.ElementAt(intEndIndex).Text.Substring(textNodes.ElementAt(intEndIndex).Text.IndexOf('*') + 1);
                                            }
                                        }

                                        // A success entry is logged for each placed barcode, even
                                        // when one marker occurs several times.
                                        if (bLogService == true)
                                        {
                                            dcLogService.LogError("           Barcode Mapping: Setting Barcode: " + objBarcodes[intFFCounter][0].ToString(), "FormItWindowsService", strServiceLogPath);
                                        }
                                    }
                                    else
                                    {
                                        if (bLogService == true)
                                        {
                                            dcLogService.LogError("           Barcode Mapping: Failed to generate Barcode: " + objBarcodes[intFFCounter][0].ToString(), "FormItWindowsService", strServiceLogPath);
                                        }
                                    }

                                    // The next search starts after this match whether or not the
                                    // barcode could be built, so a failed value does not loop
                                    // forever.
                                    totIndexOf = nodeEnd;

                                }
                                else
                                {
                                    bEmbedImage = false;
                                }
                            }
                        }
                        else
                        {
                            if (bLogService == true)
                            {
                                dcLogService.LogError("           Barcode Mapping: Template does not contain Barcode flag: " + objBarcodes[intFFCounter][0].ToString(), "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                            }
                        }
                    }
                    if (bLogService == true)
                    {
                        dcLogService.LogError("           Barcode Mapping: End", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    }
                }
                //FormFields
                if (bLogService == true)
                {
                    dcLogService.LogError("           Field Mapping: Start", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }
                // Field names listed in the IgnoreDateFields app setting, separated by '|', keep
                // their date values unchanged. The setting must exist, or Split throws and the run
                // fails in the catch below.
                string[] datesToIgnore = ConfigurationManager.AppSettings["IgnoreDateFields"].Split('|');
                for (intFFCounter = 0; intFFCounter <= alFFWithMultiValue.Count - 1; intFFCounter++)
                {
                    string strMatchField = alFFWithMultiValue[intFFCounter].ToString();
                    // Radio buttons set a checkbox whose name combines the field name with the
                    // chosen value.
                    if (strMatchField.StartsWith("rb_"))//Radio buttons
                    {
                        strMatchField = "";
                        string[] parts = alFFWithMultiValue[intFFCounter].ToString().Split(delimUline);

                        // If the name has more than two underscore parts and ends in a number, the
                        // value goes before that number. For example, "rb_group_3" with "Yes
                        // Please" gives "rb_group_YesPlease_3". Otherwise the value is appended,
                        // so "rb_group" gives "rb_group_YesPlease".
                        if ((parts.Length > 2) && isInteger(parts[parts.Length - 1].ToString()))
                        {
                            parts[parts.Length - 1] = alFormValues[intFFCounter].ToString().Replace(" ", "") + "_" + parts[parts.Length - 1];
                            for (intFFCounter2 = 0; intFFCounter2 <= parts.Length - 1; intFFCounter2++)
                            {
                                strMatchField = strMatchField + parts[intFFCounter2].ToString() + "_";
                            }
                            strMatchField = strMatchField.Remove(strMatchField.Length - 1, 1);
                        }
                        else
                        {
                            strMatchField = alFFWithMultiValue[intFFCounter].ToString() + "_" + alFormValues[intFFCounter].ToString().Replace(" ", "");
                        }

                        // Any exception while scanning controls is swallowed, so this field simply
                        // ends with whatever bFound holds, and processing moves on to the next
                        // field.
                        try
                        {
                            // Content-control checkboxes are matched by the alias on their parent
                            // properties element; a match is marked checked.
                            foreach (DocumentFormat.OpenXml.Office2010.Word.SdtContentCheckBox element in wordDoc.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Office2010.Word.SdtContentCheckBox>())
                            {
                                var aliasele = element.Parent.Elements<SdtAlias>().FirstOrDefault();
                                if 
                                    (aliasele.Val == strMatchField)
                                {
                                    element.Checked.Val = DocumentFormat.OpenXml.Office2010.Word.OnOffValues.True;
                                    // The shown glyph sits in the next sibling content run, and
                                    // its first child's last child is replaced with a checked box
                                    // so the display agrees with the checked state.
                                    SdtContentRun sdtContentRun4 = element.Parent.NextSibling<SdtContentRun>();
                                    var Text = (Text)sdtContentRun4.First().LastChild;
                                    Text.Text = "☒";
                                    bFound = true;
                                    if (bLogService == true)
                                    {
                                        dcLogService.LogError("           Field Mapping:  Setting Field - " + strMatchField + "    Value - true", "FormItWindowsService", strServiceLogPath);
                                    }
                                }
                            }
                            // Legacy form-field checkboxes are matched by the FormFieldName beside
                            // them, and their default state is set to checked.
                            foreach (DocumentFormat.OpenXml.Wordprocessing.CheckBox element in wordDoc.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.CheckBox>())
                            {

                                var formel = element.Parent.Elements<DocumentFormat.OpenXml.Wordprocessing.FormFieldName>().FirstOrDefault();
                                if (formel.Val == strMatchField)
                                {
                                    var formtype = element.Elements<DocumentFormat.OpenXml.Wordprocessing.DefaultCheckBoxFormFieldState>().FirstOrDefault();
                                    formtype.Val = true;
                                    bFound = true;
                                    if (bLogService == true)
                                    {
                                        dcLogService.LogError("           Field Mapping:  Setting Field - " + strMatchField + "    Value - true", "FormItWindowsService", strServiceLogPath);
                                    }
                                }
                            }
                        }
                        catch
                        {

                        }



                    }
                    else if (strMatchField.StartsWith("cb_"))//Checkbox
                    {
                        // A checkbox value may name several options separated by spaces, and each
                        // option builds and sets its own checkbox name.
                        string[] parts = alFormValues[intFFCounter].ToString().Split(delim);
                        for (intFFCounter2 = 0; intFFCounter2 <= parts.Length - 1; intFFCounter2++)
                        {
                            strMatchField = alFFWithMultiValue[intFFCounter].ToString();
                            // An underscore past the "cb_" prefix followed by a number means the
                            // option goes before the number. For example, "cb_colors_2" with "Red
                            // Blue" gives "cb_colors_Red_2", then "cb_colors_Blue_2". Without a
                            // numeric suffix, "cb_colors" gives "cb_colors_Red". Underscores are
                            // removed from each option first.
                            if ((strMatchField.LastIndexOf("_") > 2) && isInteger(strMatchField.Substring(strMatchField.LastIndexOf("_") + 1)))
                            {
                                strMatchField = strMatchField.Substring(0, strMatchField.LastIndexOf("_")) + "_" + parts[intFFCounter2].ToString().Replace("_", "") + strMatchField.Substring(strMatchField.LastIndexOf("_"), strMatchField.Length - strMatchField.LastIndexOf("_"));
                            }
                            else
                            {
                                strMatchField = strMatchField + "_" + parts[intFFCounter2].ToString().Replace("_", "");
                            }

                            try
                            {
                                // The same two checkbox searches as for radio buttons, run once
                                // per option.
                                foreach (DocumentFormat.OpenXml.Office2010.Word.SdtContentCheckBox element in wordDoc.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Office2010.Word.SdtContentCheckBox>())
                                {
                                    var aliasele = element.Parent.Elements<SdtAlias>().FirstOrDefault();
                                    if
                                        (aliasele.Val == strMatchField)
                                    {
                                        element.Checked.Val = DocumentFormat.OpenXml.Office2010.Word.OnOffValues.True;
                                        SdtContentRun sdtContentRun4 = element.Parent.NextSibling<SdtContentRun>();
                                        var Text = (Text)sdtContentRun4.First().LastChild;
                                        Text.Text = "☒";
                                        bFound = true;
                                        if (bLogService == true)
                                        {
                                            dcLogService.LogError("           Field Mapping:  Setting Field - " + strMatchField + "    Value - true", "FormItWindowsService", strServiceLogPath);
                                        }
                                    }
                                }
                                foreach (DocumentFormat.OpenXml.Wordprocessing.CheckBox element in wordDoc.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.CheckBox>())
                                {

                                    var formel = element.Parent.Elements<DocumentFormat.OpenXml.Wordprocessing.FormFieldName>().FirstOrDefault();
                                    if (formel.Val == strMatchField)
                                    {
                                        var formtype = element.Elements<DocumentFormat.OpenXml.Wordprocessing.DefaultCheckBoxFormFieldState>().FirstOrDefault();
                                        formtype.Val = true;
                                        bFound = true;
                                        if (bLogService == true)
                                        {
                                            dcLogService.LogError("           Field Mapping:  Setting Field - " + strMatchField + "    Value - true", "FormItWindowsService", strServiceLogPath);
                                        }
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                    }
                    else
                    {
                        // A value that Settings.IsYYYYMMDD accepts has characters 5 onward moved
                        // in front of a hyphen and the first four characters, so a value laid out
                        // as YYYY-MM-DD becomes MM-DD-YYYY. The rewritten value is also what gets
                        // logged.
                        if (clsSettings.IsYYYYMMDD(alFormValues[intFFCounter].ToString()))
                        {
                            if (!datesToIgnore.Contains(strMatchField, StringComparer.OrdinalIgnoreCase))
                            {
                                alFormValues[intFFCounter] = alFormValues[intFFCounter].ToString().Substring(5) + "-" +
                                                             alFormValues[intFFCounter].ToString().Substring(0, 4);

                               
                            }
                        }
                        
                        // Text fields replace the marker **fieldname** wherever it occurs.
                        string strSearchField = "**" + strMatchField + "**";

                        // Caret characters are removed from the value before it is written into
                        // the document.
                        string strValue = alFormValues[intFFCounter].ToString().Replace("^", "");

                        totIndexOf = 0;
                        bEmbedImage = true;
                        bFound = false;
                        // Each occurrence is found in turn, X'd out, mapped to its nodes and
                        // replaced; bFound records whether any occurrence existed.
                        while (bEmbedImage == true)
                        {
                            nodeStart = totString.IndexOf(strSearchField, totIndexOf);
                            nodeEnd = nodeStart + strSearchField.Length;

                            if (nodeStart >= 0)
                            {
                                bFound = true;
                                totString = totString.Substring(0, nodeStart) + new string('X', strSearchField.Length) + totString.Substring(nodeEnd);

                                for (int i = 0; i < nodeMap.Count; i++)
                                {
                                    if (i + 1 == nodeMap.Count || (nodeMap[i] <= nodeStart && nodeStart < nodeMap[i + 1]))
                                    {
                                        intStartIndex = i;
                                        for (; i < nodeMap.Count; i++)
                                        {
                                            if (i + 1 == nodeMap.Count || (nodeMap[i] < nodeEnd && nodeEnd <= nodeMap[i + 1]))
                                            {
                                                intEndIndex = i;
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }

                                // With a single node, Replace swaps every copy of the marker in
                                // that node; a later hit in the same node then finds nothing left
                                // to replace and leaves it unchanged.
                                if (intStartIndex == intEndIndex)
                                {
                                    textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Replace(strSearchField, strValue);
                                }
                                else
                                {
                                    // Across nodes, the value is appended to the start node after
                                    // the opening asterisks are cut off. The middle nodes are
                                    // emptied and the end node keeps what follows the marker, as
                                    // in the barcode pass. With nodes "ab", "**na", "me**x" this
                                    // gives "ab", "value", "x".
                                    if (textNodes.ElementAt(intStartIndex).Text.Contains("**"))
                                    {
                                        textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.LastIndexOf("**")) + strValue;
                                    }
                                    else
                                    {
                                        textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.LastIndexOf('*')) + strValue;
                                    }
                                    for (intFFCounter3 = intStartIndex + 1; intFFCounter3 <= intEndIndex - 1; intFFCounter3++)
                                    {
                                        textNodes.ElementAt(intFFCounter3).Text = "";
                                    }
                                    if (textNodes.ElementAt(intEndIndex).Text.Contains("**"))
                                    {
                                        textNodes.ElementAt(intEndIndex).Text = textNodes.ElementAt(intEndIndex).Text.Substring(textNodes.ElementAt(intEndIndex).Text.IndexOf("**") + 2);
                                    }
                                    else
                                    {
                                        textNodes.ElementAt(intEndIndex).Text = textNodes.ElementAt(intEndIndex).Text.Substring(textNodes.ElementAt(intEndIndex).Text.IndexOf('*') + 1);
                                    }
                                }

                                totIndexOf = nodeEnd;
                            }
                            else
                            {
                                bEmbedImage = false;
                            }
                        }
                        // Text fields are logged only when at least one marker was found.
                        if (bLogService == true && bFound == true)
                        {
                        
                                dcLogService.LogError("           Field Mapping:  Setting Field - " + strMatchField + "    Value - " + alFormValues[intFFCounter].ToString(), "FormItWindowsService", strServiceLogPath);
                            
                        }
                    }
                    // The last name built for this field is recorded. Checkbox fields that matched
                    // nothing are left out of the not-found list.
                    if (bFound)
                    {
                        bFound = false;
                        alFoundInTemplate.Add(strMatchField);
                    }
                    else if (!strMatchField.StartsWith("cb_"))
                    {
                        //no need to add Checkbox
                        alNotFoundInTemplate.Add(strMatchField);
                    }
                }

                //Remove Empty Form fields
                totIndexOf = 0;
                bEmbedImage = true;
                // Any marker still present, meaning two asterisks around letters, digits or
                // underscores, had no value. Handled markers are now X's without asterisks and do
                // not match.
                string regPat = @"\*\*[\w\d_]+\*\*";
                // Offsets in the matches refer to totString, which has kept its length through
                // every pass, so they still line up with nodeMap.
                MatchCollection m = Regex.Matches(totString, regPat);
                for (intFFCounter = 0; intFFCounter < m.Count; intFFCounter++)
                {
                    nodeStart = m[intFFCounter].Index;
                    nodeEnd = nodeStart + m[intFFCounter].Length;
                    string strMatchField = m[intFFCounter].Value;
                    // The same start and end node lookup as above, using the shared counter.
                    for (intFFCounter2 = 0; intFFCounter2 < nodeMap.Count; intFFCounter2++)
                    {
                        if (intFFCounter2 + 1 == nodeMap.Count || (nodeMap[intFFCounter2] <= nodeStart && nodeStart < nodeMap[intFFCounter2 + 1]))
                        {
                            intStartIndex = intFFCounter2;
                            for (; intFFCounter2 < nodeMap.Count; intFFCounter2++)
                            {
                                if (intFFCounter2 + 1 == nodeMap.Count || (nodeMap[intFFCounter2] < nodeEnd && nodeEnd <= nodeMap[intFFCounter2 + 1]))
                                {
                                    intEndIndex = intFFCounter2;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    // Markers are removed with the same one-node and several-node rules, using an
                    // empty value.
                    if (intStartIndex == intEndIndex)
                    {
                        textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Replace(strMatchField, "");
                    }
                    else
                    {
                        if (textNodes.ElementAt(intStartIndex).Text.Contains("**"))
                        {
                            textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.LastIndexOf("**"));
                        }
                        else
                        {
                            textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.LastIndexOf('*'));
                        }
                        for (intFFCounter3 = intStartIndex + 1; intFFCounter3 <= intEndIndex - 1; intFFCounter3++)
                        {
                            textNodes.ElementAt(intFFCounter3).Text = "";
                        }
                        if (textNodes.ElementAt(intEndIndex).Text.Contains("**"))
                        {
                            textNodes.ElementAt(intEndIndex).Text = textNodes.ElementAt(intEndIndex).Text.Substring(textNodes.ElementAt(intEndIndex).Text.IndexOf("**") + 2);
                        }
                        else
                        {
                            textNodes.ElementAt(intEndIndex).Text = textNodes.ElementAt(intEndIndex).Text.Substring(textNodes.ElementAt(intEndIndex).Text.IndexOf('*') + 1);
                        }
                    }
                }
                if (bLogService == true)
                {
                    dcLogService.LogError("           Field Mapping: End", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }
                //Save and close the word document
                wordDoc.Close();
                // Closing the editable package writes every change back into the template file;
                // the reference is cleared so the catch does not close it twice.
                wordDoc.Dispose();
                wordDoc = null;
                //Copy the File
                File.Copy(objWordTemplatePath.ToString(), objWordOutputPath + ".docx");
                // The saved template has been copied to the output path with ".docx" appended, and
                // the field now holds that full name for callers. File.Copy throws if that file
                // already exists, which sends the run to the catch.
                objWordOutputPath = objWordOutputPath + ".docx";

                if (File.Exists(objWordTemplatePath.ToString()))
                {
                    // The template file is removed once the output copy exists.
                    File.Delete(objWordTemplatePath.ToString());
                }

                if (bLogService == true)
                {
                    dcLogService.LogError("        Creating DOC: End - Output File: " + objWordOutputPath.ToString(), "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                }
            }
            else
            {
                bSuccess = false;
            }
        }
        catch (Exception ex)
        {
            // Any exception ends the run with false, after the message, source and stack trace are
            // logged to the service log or the default log.
            bSuccess = false;
            if (bLogService == true)
            {
                dcLogService.LogError("CreateWordForm - CSettings.cs - Error Caught:" + ex.Message, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(" " + ex.Source, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(" " + ex.StackTrace, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError("---------------------------------------------------------------------", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }
            else
            {
                DebugOut clsDebugOut = new DebugOut();
                clsDebugOut.LogError("CreateWordForm - CSettings.cs - Error Caught:" + ex.Message, "FormItLib");
                clsDebugOut.LogError(" " + ex.Source, "FormItLib");
                clsDebugOut.LogError(" " + ex.StackTrace, "FormItLib");
                clsDebugOut.LogError("---------------------------------------------------------------------", "FormItLib");
            }
            // The package is closed so the file handle on the template is released after a
            // failure.
            if (wordDoc != null)
            {
                wordDoc.Close();
                wordDoc.Dispose();
            }
        }
        return bSuccess;
    }

    /// <summary>
    /// Replaces every **strImgName** marker with the picture at strImgPath, scaled to at most 6.5
    /// inches wide. It relies on totString, nodeMap and textNodes that CreateWordForm has already
    /// built, and adds strImgName to alFoundInTemplate once for each occurrence.
    /// </summary>
    public void EmbedImage(string strImgName, string strImgPath, ArrayList alMonitoringLogs)
    {
        int totIndexOf = 0;
        bool bEmbedImage;

        int nodeStart = -1;
        int nodeEnd = -1;
        int intStartIndex = -1;
        int intEndIndex = -1;

        //Embed Image
        string strSearch = "**" + strImgName + "**";
        // The image file is read only when the marker occurs at least once, so an unused image
        // path is never opened.
        if (totString.IndexOf(strSearch) >= 0)
        {
            // One image part serves all occurrences; every drawing below refers to the same
            // relationship id.
            var imagePart = wordDoc.MainDocumentPart.AddImagePart(ImagePartType.Jpeg);
            using (FileStream stream = new FileStream(strImgPath, FileMode.Open))
            {
                imagePart.FeedData(stream);
                stream.Close();
                stream.Dispose();
            }
            string relationshipId = wordDoc.MainDocumentPart.GetIdOfPart(imagePart);
            System.Drawing.Image imgVariable = System.Drawing.Image.FromStream(new MemoryStream(File.ReadAllBytes(strImgPath)));
            int intPNGWidth = imgVariable.Width;
            int intPNGHeight = imgVariable.Height;
            float flPNGHorizontalResolution = imgVariable.HorizontalResolution;
            float flPNGVerticalResolution = imgVariable.VerticalResolution;
            imgVariable.Dispose();
            // Size in EMUs is pixels over dots per inch times 914,400.
            long lnCX = (long)(intPNGWidth / flPNGHorizontalResolution * 914400f);
            long lnCY = (long)(intPNGHeight / flPNGVerticalResolution * 914400f);
            // 5,943,600 EMUs is 6.5 inches. Wider images are divided by the same ratio on both
            // axes to keep their shape: 1,300 pixels at 100 dpi is 11,887,200 EMUs, the ratio is
            // 2, and so the width becomes 5,943,600 and the height halves.
            if (lnCX > 5943600)
            {
                double ratio = lnCX / 5943600.0;
                lnCX = (long)(lnCX / ratio);
                lnCY = (long)(lnCY / ratio);
            }

            totIndexOf = 0;
            bEmbedImage = true;
            while (bEmbedImage == true)
            {
                nodeStart = totString.IndexOf(strSearch, totIndexOf);
                nodeEnd = nodeStart + strSearch.Length;

                if (nodeStart >= 0)
                {


                    // The marker becomes X's so that no later pass, including the cleanup regex,
                    // finds it again.
                    totString = totString.Substring(0, nodeStart) + new string('X', strSearch.Length) + totString.Substring(nodeEnd);

                    alFoundInTemplate.Add(strImgName);



                    // A new drawing element is built for each occurrence, because an element can
                    // have only one parent in the tree.
                    var element =
                                        new W.Drawing(
                                            new DW.Inline(
                                                new DW.Extent() { Cx = lnCX, Cy = lnCY },
                                                new DW.EffectExtent()
                                                {
                                                    LeftEdge = 0L,
                                                    TopEdge = 0L,
                                                    RightEdge = 0L,
                                                    BottomEdge = 0L
                                                },
                                                new DW.DocProperties()
                                                {
                                                    Id = (UInt32Value)1U,
                                                    Name = "Picture"
                                                },
                                                new DW.NonVisualGraphicFrameDrawingProperties(
                                                    new A.GraphicFrameLocks() { NoChangeAspect = true }),
                                                new A.Graphic(
                                                    new A.GraphicData(
                                                        new PIC.Picture(
                                                            new PIC.NonVisualPictureProperties(
                                                                new PIC.NonVisualDrawingProperties()
                                                                {
                                                                    Id = (UInt32Value)0U,
                                                                    Name = "Picture.jpg"
                                                                },
                                                                new PIC.NonVisualPictureDrawingProperties()),
                                                            new PIC.BlipFill(
                                                                new A.Blip(
                                                                    new A.BlipExtensionList(
                                                                        new A.BlipExtension()
                                                                        {
                                                                            Uri =
                                                                                "{28A0092B-C50C-407E-A947-70E740481C1C}"
                                                                        })
                                                                 )
                                                                {
                                                                    Embed = relationshipId,
                                                                    CompressionState =
                                                                    A.BlipCompressionValues.Print
                                                                },
                                                                new A.Stretch(
                                                                    new A.FillRectangle())),
                                                            new PIC.ShapeProperties(
                                                                new A.Transform2D(
                                                                    new A.Offset() { X = 0L, Y = 0L },
                                                                    new A.Extents() { Cx = lnCX, Cy = lnCY }),
                                                                new A.PresetGeometry(
                                                                    new A.AdjustValueList()
                                                                )
                                                                { Preset = A.ShapeTypeValues.Rectangle }))
                                                     )
                                                     { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" })
                                             )
                                             {
                                                 DistanceFromTop = (UInt32Value)0U,
                                                 DistanceFromBottom = (UInt32Value)0U,
                                                 DistanceFromLeft = (UInt32Value)0U,
                                                 DistanceFromRight = (UInt32Value)0U
                                             });

                    // Maps the match onto its first and last Text node, the same way
                    // CreateWordForm does.
                    for (int i = 0; i < nodeMap.Count; i++)
                    {
                        if (i + 1 == nodeMap.Count || (nodeMap[i] <= nodeStart && nodeStart < nodeMap[i + 1]))
                        {
                            intStartIndex = i;
                            for (; i < nodeMap.Count; i++)
                            {
                                if (i + 1 == nodeMap.Count || (nodeMap[i] < nodeEnd && nodeEnd <= nodeMap[i + 1]))
                                {
                                    intEndIndex = i;
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    // One node: split the run and insert the drawing between the two texts, adding
                    // a nodeMap entry for the new remainder run as in the barcode pass.
                    if (intStartIndex == intEndIndex)
                    {
                        int intIndexOfMatch = nodeMap[intStartIndex] + textNodes.ElementAt(intStartIndex).Text.IndexOf(strSearch) + strSearch.Length;
                        nodeMap.Insert(intStartIndex + 1, intIndexOfMatch);
                        string newText = textNodes.ElementAt(intStartIndex).Text.Substring(textNodes.ElementAt(intStartIndex).Text.IndexOf(strSearch) + strSearch.Length);
                        textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.IndexOf(strSearch));
                        Text txtRemainder = new Text(newText);
                        Run runRemainder = new Run(txtRemainder);
                        textNodes.ElementAt(intStartIndex).Parent.InsertAfterSelf(runRemainder);
                        textNodes.ElementAt(intStartIndex).Parent.InsertAfterSelf(element);

                    }
                    else
                    {
                        // Several nodes: cut the start node before its opening asterisks, put the
                        // drawing after its run, empty the middle nodes and trim the end node
                        // after the closing asterisks.
                        if (textNodes.ElementAt(intStartIndex).Text.Contains("**"))
                        {
                            textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.LastIndexOf("**"));
                            textNodes.ElementAt(intStartIndex).Parent.InsertAfterSelf(element);
                        }
                        else
                        {
                            textNodes.ElementAt(intStartIndex).Text = textNodes.ElementAt(intStartIndex).Text.Substring(0, textNodes.ElementAt(intStartIndex).Text.LastIndexOf('*'));
                            textNodes.ElementAt(intStartIndex).Parent.InsertAfterSelf(element);
                        }
                        for (int i = intStartIndex + 1; i <= intEndIndex - 1; i++)
                        {
                            textNodes.ElementAt(i).Text = "";
                        }
                        if (textNodes.ElementAt(intEndIndex).Text.Contains("**"))
                        {
                            textNodes.ElementAt(intEndIndex).Text = textNodes.ElementAt(intEndIndex).Text.Substring(textNodes.ElementAt(intEndIndex).Text.IndexOf("**") + 2);
                        }
                        else
                        {
                            textNodes.ElementAt(intEndIndex).Text = textNodes.ElementAt(intEndIndex).Text.Substring(textNodes.ElementAt(intEndIndex).Text.IndexOf('*') + 1);
                        }
                    }
                    if (bLogService == true)
                    {
                        dcLogService.LogError("           Embedding Images: Embedded Successfully", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    }

                    // Resume after this match to find any further copies.
                    totIndexOf = nodeEnd;
                }
                else
                {
                    bEmbedImage = false;
                    if (totIndexOf == 0 && bLogService == true)
                    {
                        dcLogService.LogError("           Embedding Images: Field \"" + strImgName + "\" not found on DOC", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                    }
                }
            }
        }

    }
    /// <summary>
    /// True when int.Parse accepts the text, so surrounding spaces and a leading sign are allowed;
    /// null, empty, non-numeric or out-of-range text returns false.
    /// </summary>
    public bool isInteger(string strInt)
    {
        try
        {
            int val = int.Parse(strInt);
            return true;
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// Opens the template for read and write into wordDoc. Returns false when no path is set or
    /// when opening throws; in that case the error is logged and wordDoc is left unset.
    /// </summary>
    bool OpenWordDocument(ArrayList alMonitoringLogs)
    {
        try
        {

            if (objWordTemplatePath != null)
            {
                wordDoc = WordprocessingDocument.Open(objWordTemplatePath.ToString(), true);

                if (wordDoc == null)
                {
                    throw new Exception("Could not open Word document");
                }
                return true;
            }
            else
            {
                return false;
            }
        }
        catch (Exception ex)
        {
            if (bLogService == true)
            {
                dcLogService.LogError("OpenWordDocument - CSettings.cs - Error Caught:" + ex.Message, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(" " + ex.Source, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(" " + ex.StackTrace, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError("---------------------------------------------------------------------", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }
            else
            {
                DebugOut clsDebugOut = new DebugOut();
                clsDebugOut.LogError("OpenWordDocument - CSettings.cs - Error Caught:" + ex.Message, "FormItLib");
                clsDebugOut.LogError(" " + ex.Source, "FormItLib");
                clsDebugOut.LogError(" " + ex.StackTrace, "FormItLib");
                clsDebugOut.LogError("---------------------------------------------------------------------", "FormItLib");
            }
            return false;

        }
    }
    /// <summary>
    /// Returns true when the file cannot be opened for exclusive read and write, for any reason,
    /// including when it does not exist. It returns false only after such an open succeeds and the
    /// stream is closed again.
    /// </summary>
    bool IsFileLocked(string strFilePath)
    {
        FileStream stream = null;
        FileInfo file = new FileInfo(strFilePath);
        try
        {
            stream = file.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
        }
        catch (Exception)
        {
            //the file is unavailable because it is:
            //still being written to
            //or being processed by another thread
            //or does not exist (has already been processed)
            return true;
        }
        finally
        {
            if (stream != null)
                stream.Close();
        }

        //file is not locked
        return false;
    }

    /// <summary>
    /// Renders the document at the template path to a TIFF next to the output path, then optionally
    /// turns that TIFF into a PDF, and leaves objWordOutputPath pointing at the last file written.
    /// Errors are logged and not rethrown, and the output path then stays unchanged.
    /// </summary>
    void ConvertWordDocument(ArrayList alMonitoringLogs)
    {
        string strTemplatePath = objWordTemplatePath.ToString();
        string strOutputPath = objWordOutputPath.ToString();
        // The TIFF and PDF names replace everything after the last dot of the output path, so that
        // path must contain a dot.
        string strImagePath = strOutputPath.Substring(0, strOutputPath.LastIndexOf('.')) + ".tif";
        string strPDFPath = strOutputPath.Substring(0, strOutputPath.LastIndexOf('.')) + ".pdf";

        try
        {


            System.Text.StringBuilder strErrorMsg = new System.Text.StringBuilder(256);
            bool colorConversion = true;
            int conversionDPI = 300;


            // Color is used when the setting is empty or "true" in any case; any other text turns
            // it off.
            if (fsSelectedForm.strConversionColor.Length == 0 || fsSelectedForm.strConversionColor.ToLower() == "true")
            {
                colorConversion = true;
            }
            else
            {
                colorConversion = false;
            }

            // Only 72, 96, 150, 300 and 600 are accepted; any other setting keeps the default of
            // 300.
            switch (fsSelectedForm.strConversionDPI)
            {
                case "72":
                    conversionDPI = 72;
                    break;
                case "96":
                    conversionDPI = 96;
                    break;
                case "150":
                    conversionDPI = 150;
                    break;
                case "300":
                    conversionDPI = 300;
                    break;
                case "600":
                    conversionDPI = 600;
                    break;
            }

            // Renders the template to the TIFF; a positive return means success, and otherwise the
            // error buffer's text is thrown.
            int intOut = DORLERIA.FortisBlue.RenditionFactory.RenditionFactoryManager.StellentExportToImageFileEx(strTemplatePath, strImagePath, 0, strErrorMsg, strErrorMsg.Length, conversionDPI, colorConversion);

            if (intOut > 0)
            {
                // The TIFF becomes the result. When conversion is "true" and the type is "pdf",
                // both compared in lower case, it is turned into a PDF that takes its place.
                objWordOutputPath = strImagePath;

                //Check for more Conversion of TIF to PDF
                if (fsSelectedForm.strConversion.ToLower() == "true" && fsSelectedForm.strConversionType.ToLower() == "pdf")
                {
                    ceTe.DynamicPDF.Document.AddLicense("YOUR-DYNAMICPDF-LICENSE-KEY");
                    ceTe.DynamicPDF.Document pdf = null;
                    // Each TIFF page becomes a PDF page. The TIFF is closed before it is deleted,
                    // so only the PDF remains.
                    ceTe.DynamicPDF.Imaging.TiffFile tiffFile = new ceTe.DynamicPDF.Imaging.TiffFile(strImagePath);
                    pdf = tiffFile.GetDocument();
                    pdf.Draw(strPDFPath);
                    tiffFile.Close();
                    objWordOutputPath = strPDFPath;
                    if (System.IO.File.Exists(strImagePath))
                    {
                        System.IO.File.Delete(strImagePath);
                    }
                }
            }
            else
            {
                throw new Exception(strErrorMsg.ToString());
            }

        }
        catch (Exception ex)
        {

            if (bLogService == true)
            {
                dcLogService.LogError("ConvertWordDocument - CSettings.cs - Error Caught:" + ex.Message, "FormItWindowsService", strServiceLogPath);
                dcLogService.LogError(" " + ex.Source, "FormItWindowsService", strServiceLogPath);
                dcLogService.LogError(" " + ex.StackTrace, "FormItWindowsService", strServiceLogPath);
                dcLogService.LogError("---------------------------------------------------------------------", "FormItWindowsService", strServiceLogPath);
            }
            else
            {
                DebugOut clsDebugOut = new DebugOut();
                clsDebugOut.LogError("ConvertWordDocument - CSettings.cs - Error Caught:" + ex.Message, "FormItLib");
                clsDebugOut.LogError(" " + ex.Source, "FormItLib");
                clsDebugOut.LogError(" " + ex.StackTrace, "FormItLib");
                clsDebugOut.LogError("---------------------------------------------------------------------", "FormItLib");
            }

        }
        // Forces a collection after the conversion, whether or not it succeeded.
        GC.Collect();
    }

    /// <summary>
    /// Renders strValue as a barcode of type strFont on a PDF page sized to the symbol, then
    /// rasterizes that page to a JPEG at 300 dpi. Success is false when cOutput rejects the value
    /// for that type or when any step throws, and JpgOutput is set only on success.
    /// </summary>
    PDFBarcodeReturn CreatePDFBarcode(string strValue, string strField, string strFont, float strFontSize, string strShowText, ArrayList alMonitoringLogs)
    {

        PDFBarcodeReturn clsPDFBarcodeReturn = new PDFBarcodeReturn();
        try
        {
            if (cOutput.ValidBarcodeValue(strValue, strFont))
            {
                ceTe.DynamicPDF.Document.AddLicense("YOUR-DYNAMICPDF-LICENSE-KEY");

                ceTe.DynamicPDF.Document objDocument = null;
                ceTe.DynamicPDF.Page objPage1 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.BarCode objBarCode = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Codabar objCodabar = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Code128 objCode128 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Code25 objCode25 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Code39 objCode39 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Ean13 objEan13 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Ean13Sup2 objEan13Sup2 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Ean13Sup5 objEan13Sup5 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Ean8 objEan8 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Ean8Sup2 objEan8Sup2 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Ean8Sup5 objEan8Sup5 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Interleaved25 objInterleaved25 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.MacroPdf417 objMacroPdf417 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Pdf417 objPdf417 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.Postnet objPostnet = null;
                ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionA objUpcVersionA = null;
                ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionASup2 objUpcVersionASup2 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionASup5 objUpcVersionASup5 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionE objUpcVersionE = null;
                ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionESup2 objUpcVersionESup2 = null;
                ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionESup5 objUpcVersionESup5 = null;

                // The output path is used as a scratch directory and recreated empty on each call.
                // The previous barcode's JPEG is gone by then, but its bytes were already copied
                // into the document's image part.
                string strOutDir = objWordOutputPath.ToString();
                if (!System.IO.Directory.Exists(strOutDir))
                {
                    System.IO.Directory.CreateDirectory(strOutDir);
                }
                else
                {
                    System.IO.Directory.Delete(strOutDir, true);
                    System.IO.Directory.CreateDirectory(strOutDir);
                }

                objDocument = new ceTe.DynamicPDF.Document();
                objPage1 = new ceTe.DynamicPDF.Page();
                objDocument.Pages.Add(objPage1);

                // Text under the barcode is shown only for exactly "Yes"; it is applied only to
                // the types that set ShowText below.
                bool showText = false;
                if (strShowText == "Yes")
                {
                    showText = true;
                }
                else
                {
                    showText = false;
                }

                float decX = 0;
                float decY = 0;
                float decFontSize = strFontSize;

                // Codabar, Code 128, Code 25, Code 39 and Interleaved 25 take the font size as a
                // fourth argument and honor ShowText; the EAN, UPC and Postnet types take only
                // value and position. An unlisted type leaves objBarCode null, so the sizing below
                // throws and the call reports failure.
                switch (strFont)
                {
                    case "Codabar":
                        objCodabar = new ceTe.DynamicPDF.PageElements.BarCoding.Codabar(strValue, decX, decY, decFontSize);
                        objCodabar.ShowText = showText;
                        objBarCode = objCodabar;
                        break;
                    case "Code 128":
                        objCode128 = new ceTe.DynamicPDF.PageElements.BarCoding.Code128(strValue, decX, decY, decFontSize);
                        objCode128.ShowText = showText;
                        objBarCode = objCode128;
                        break;
                    case "Code 25":
                        objCode25 = new ceTe.DynamicPDF.PageElements.BarCoding.Code25(strValue, decX, decY, decFontSize);
                        objCode25.ShowText = showText;
                        objBarCode = objCode25;
                        break;
                    case "Code 39":
                        objCode39 = new ceTe.DynamicPDF.PageElements.BarCoding.Code39(strValue, decX, decY, decFontSize);
                        objCode39.ShowText = showText;
                        objBarCode = objCode39;
                        break;
                    case "EAN/JAN 13":
                        objEan13 = new ceTe.DynamicPDF.PageElements.BarCoding.Ean13(strValue, decX, decY);
                        objBarCode = objEan13;
                        break;
                    case "EAN/JAN 13, 2 Digit Supplement":
                        objEan13Sup2 = new ceTe.DynamicPDF.PageElements.BarCoding.Ean13Sup2(strValue, decX, decY);
                        objBarCode = objEan13Sup2;
                        break;
                    case "EAN/JAN 13, 5 Digit Supplement":
                        objEan13Sup5 = new ceTe.DynamicPDF.PageElements.BarCoding.Ean13Sup5(strValue, decX, decY);
                        objBarCode = objEan13Sup5;
                        break;
                    case "EAN/JAN 8":
                        objEan8 = new ceTe.DynamicPDF.PageElements.BarCoding.Ean8(strValue, decX, decY);
                        objBarCode = objEan8;
                        break;
                    case "EAN/JAN 8, 2 Digit Supplement":
                        objEan8Sup2 = new ceTe.DynamicPDF.PageElements.BarCoding.Ean8Sup2(strValue, decX, decY);
                        objBarCode = objEan8Sup2;
                        break;
                    case "EAN/JAN 8, 5 Digit Supplement":
                        objEan8Sup5 = new ceTe.DynamicPDF.PageElements.BarCoding.Ean8Sup5(strValue, decX, decY);
                        objBarCode = objEan8Sup5;
                        break;
                    case "Interleaved 25":
                        objInterleaved25 = new ceTe.DynamicPDF.PageElements.BarCoding.Interleaved25(strValue, decX, decY, decFontSize);
                        objInterleaved25.ShowText = showText;
                        objBarCode = objInterleaved25;
                        break;
                    // The two PDF417 kinds are built with fixed trailing arguments of 2 and 2 and
                    // kept in their own variables, which the page-sizing branch below uses.
                    case "MacroPdf 417":
                        objMacroPdf417 = new ceTe.DynamicPDF.PageElements.BarCoding.MacroPdf417(strValue, decX, decY, 2, 2);
                        break;
                    case "Pdf 417":
                        objPdf417 = new ceTe.DynamicPDF.PageElements.BarCoding.Pdf417(strValue, decX, decY, 2, 2);
                        break;
                    case "Postnet":
                        objPostnet = new ceTe.DynamicPDF.PageElements.BarCoding.Postnet(strValue, decX, decY);
                        objBarCode = objPostnet;
                        break;
                    case "UPC v.A":
                        objUpcVersionA = new ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionA(strValue, decX, decY);
                        objBarCode = objUpcVersionA;
                        break;
                    case "UPC v.A, 2 Digit Supplement":
                        objUpcVersionASup2 = new ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionASup2(strValue, decX, decY);
                        objBarCode = objUpcVersionASup2;
                        break;
                    case "UPC v.A, 5 Digit Supplement":
                        objUpcVersionASup5 = new ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionASup5(strValue, decX, decY);
                        objBarCode = objUpcVersionASup5;
                        break;
                    case "UPC v.E":
                        objUpcVersionE = new ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionE(strValue, decX, decY);
                        objBarCode = objUpcVersionE;
                        break;
                    case "UPC v.E, 2 Digit Supplement":
                        objUpcVersionESup2 = new ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionESup2(strValue, decX, decY);
                        objBarCode = objUpcVersionESup2;
                        break;
                    case "UPC v.E, 5 Digit Supplement":
                        objUpcVersionESup5 = new ceTe.DynamicPDF.PageElements.BarCoding.UpcVersionESup5(strValue, decX, decY);
                        objBarCode = objUpcVersionESup5;

                        break;
                }

                // With 2-point top and left margins and a page 4 points larger than the symbol,
                // there is a 2-point border on every side.
                objPage1.Dimensions.TopMargin = 2;
                objPage1.Dimensions.LeftMargin = 2;


                if (strFont == "MacroPdf 417")
                {
                    objPage1.Dimensions.Height = objMacroPdf417.GetSymbolHeight() + 4;
                    objPage1.Dimensions.Width = objMacroPdf417.GetSymbolWidth() + 4;
                    objPage1.Elements.Add(objMacroPdf417);
                }
                else if (strFont == "Pdf 417")
                {
                    objPage1.Dimensions.Height = objPdf417.GetSymbolHeight() + 4;
                    objPage1.Dimensions.Width = objPdf417.GetSymbolWidth() + 4;
                    objPage1.Elements.Add(objPdf417);
                }
                else
                {
                    // Linear codes use their Height property, while PDF417 kinds ask for their
                    // symbol height.
                    objPage1.Dimensions.Height = objBarCode.Height + 4;
                    objPage1.Dimensions.Width = objBarCode.GetSymbolWidth() + 4;
                    objPage1.Elements.Add(objBarCode);
                }

                //Write out
                objDocument.Draw(strOutDir + "\\" + strField + ".pdf");

                // The PDF is written into the scratch directory under the field's name, then read
                // back as bytes for the rasterizer.
                string strSourcePDFName = strOutDir + "\\" + strField + ".pdf";
                string strOutputJPGName = strOutDir + "\\" + strField + ".jpg";

                // Convert pdf to jpg
                FileStream fs = new FileStream(strSourcePDFName, FileMode.Open);
                // The whole file is read into one array in a single Read call.
                byte[] pdf = new byte[fs.Length];
                fs.Read(pdf, 0, Convert.ToInt32(fs.Length));
                fs.Close();

                ceTe.DynamicPDF.Rasterizer.PdfRasterizer.AddLicense("YOUR-RASTERIZER-LICENSE-KEY");

                ceTe.DynamicPDF.Rasterizer.InputPdf input = new ceTe.DynamicPDF.Rasterizer.InputPdf(pdf);
                ceTe.DynamicPDF.Rasterizer.PdfRasterizer rasterizer = new ceTe.DynamicPDF.Rasterizer.PdfRasterizer(input);

                // Rasterize using jpg image format
                ceTe.DynamicPDF.Rasterizer.JpegImageFormat jpegFormat = new ceTe.DynamicPDF.Rasterizer.JpegImageFormat(100);
                // Pages are drawn at 300 dpi into JPEG files at quality 100, and the resulting
                // JPEG path is what CreateWordForm embeds.
                ceTe.DynamicPDF.Rasterizer.ImageSize size = ceTe.DynamicPDF.Rasterizer.ImageSize.Dpi300;
                rasterizer.Draw(strOutputJPGName, jpegFormat, size);


                clsPDFBarcodeReturn.Success = true;
                clsPDFBarcodeReturn.JpgOutput = strOutputJPGName;
            }
            else
            {
                // A rejected value produces no files and no log entry, and the caller logs only
                // that generation failed.
                clsPDFBarcodeReturn.Success = false;
            }
        }
        catch (Exception ex)
        {

            if (bLogService == true)
            {
                dcLogService.LogError("CreatePDFBarcode - CSettings.cs - Error Caught:" + ex.Message, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(" " + ex.Source, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError(" " + ex.StackTrace, "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
                dcLogService.LogError("---------------------------------------------------------------------", "FormItWindowsService", strServiceLogPath, alMonitoringLogs);
            }
            else
            {
                DebugOut clsDebugOut = new DebugOut();
                clsDebugOut.LogError("CreatePDFBarcode - CSettings.cs - Error Caught:" + ex.Message, "FormItLib");
                clsDebugOut.LogError(" " + ex.Source, "FormItLib");
                clsDebugOut.LogError(" " + ex.StackTrace, "FormItLib");
                clsDebugOut.LogError("---------------------------------------------------------------------", "FormItLib");
            }
            // Any exception from file access, licensing or rendering is logged, and the call
            // reports failure instead of throwing.
            clsPDFBarcodeReturn.Success = false;
        }

        return clsPDFBarcodeReturn;
    }

    /// <summary>
    /// Returns a new, empty ArrayList on every call; alMonitoringLogs is not read.
    /// </summary>
    public ArrayList GetWordFormFieldList(ArrayList alMonitoringLogs)
    {
        ArrayList alReturn = new ArrayList();
        return alReturn;
    }

}

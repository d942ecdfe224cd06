namespace DORLERIA.Fortis.OAL.Internal
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.IO.Packaging;
    using DocumentFormat.OpenXml.ExtendedProperties;
    using DocumentFormat.OpenXml.Packaging;
    using iwantedue.OutlookStorage;
    using DSOFile;
    using pdftron.PDF;

    /// <summary>
    /// Fetches metadata from a file.
    /// Microsoft Office, Excel, and Word files are supported.
    /// Email message (msg) / attachments (msg files as .msg) are supported.
    /// PDF documents supported
    /// </summary>
    public class FileMetaData
    {
        /// <summary>
        /// Every property dictionary is filled with Add, so a key that repeats inside one file
        /// makes the constructor throw.
        /// </summary>
        private SortedDictionary<string, string> properties;
        private List<string> recipientsTo;
        private List<string> recipientsCc;
        private List<string> recipientsBcc;
        private bool isEmail;
        private string filePath;
        private string outputPath;
        private FileType fileExtention;
        private List<string> attachments;
        private List<string> messages;
        private List<string> images;

        /// <summary>
        /// Gets a dictionary of mappings of all the file-type specific properties (e.g., 'Author/Last Saved By')
        /// </summary>
        public SortedDictionary<string, string> Properties
        {
            get { return properties; }
        }

        /// <summary>
        /// Gets a flag defining if the given file is an email
        /// </summary>
        public bool IsEmail
        {
            get { return isEmail; }
        }

        /// <summary>
        /// Gets a list of the recipients ('To' type) that the email was sent to (for .msg emails only)
        /// </summary>
        public List<string> RecipientsTo
        {
            get { return recipientsTo; }
        }

        /// <summary>
        /// Gets a list of the CC recipients that the email was sent to (for .msg emails only)
        /// </summary>
        public List<string> RecipientsCC
        {
            get { return recipientsCc; }
        }

        /// <summary>
        /// Gets a list of the BCC recipients that the email was sent to (for .msg emails only)
        /// </summary>
        public List<string> RecipientsBCC
        {
            get { return recipientsBcc; }
        }

        /// <summary>
        /// Gets a list of the attachments for this email (if any)
        /// </summary>
        public List<string> Attachments
        {
            get { return attachments; }
        }

        /// <summary>
        /// Gets a list of the messages (email messages) for this email (if any)
        /// </summary>
        public List<string> Messages
        {
            get { return messages; }
        }

        /// <summary>
        /// Gets the file path for this class' file
        /// </summary>
        public string FilePath
        {
            get { return filePath; }
        }

        /// <summary>
        /// The different types of supported files, based on the file extention
        /// </summary>
        public enum FileType
        {
            pptx,
            docx,
            xlsx,
            msg,
            ppt,
            doc,
            xls,
            pdf
        }

        /// <summary>
        /// Fetches all the metadata for a given file
        /// </summary>
        /// <param name="url">the file to fetch metadata for</param>
        /// <param name="attachmentOutputPath">only required if you have attachments and want to extract them</param>
        public FileMetaData(string url, string attachmentOutputPath = null)
        {
            // The path is lower-cased once so the suffix checks below ignore case. FilePath and
            // every later file open use this lower-cased string.
            filePath = url.ToLower();
            outputPath = attachmentOutputPath;
            properties = null;
            recipientsBcc = null;
            recipientsCc = null;
            recipientsTo = null;
            attachments = null;
            images = null;

            // Checks the longer extensions first. EndsWith(".doc") is false for "x.docx", so the
            // order only matters for readability.
            if (filePath.EndsWith(".pptx"))
                fileExtention = FileType.pptx;
            else if (filePath.EndsWith(".docx"))
                fileExtention = FileType.docx;
            else if (filePath.EndsWith(".xlsx"))
                fileExtention = FileType.xlsx;
            else if (filePath.EndsWith(".ppt"))
                fileExtention = FileType.ppt;
            else if (filePath.EndsWith(".doc"))
                fileExtention = FileType.doc;
            else if (filePath.EndsWith(".xls"))
                fileExtention = FileType.xls;
            else if (filePath.EndsWith(".msg"))
                fileExtention = FileType.msg;
            else if (filePath.EndsWith(".pdf"))
                fileExtention = FileType.pdf;
            else
                // not a supported extention
                throw new Exception("Metadata extraction not supported for this file type.");

            if (fileExtention == FileType.msg)
                isEmail = true;
            else
                isEmail = false;

            // Created after the type check, so an unsupported extension throws before any
            // collection is set up.
            properties = new SortedDictionary<string, string>();
            recipientsTo = new List<string>();
            recipientsCc = new List<string>();
            recipientsBcc = new List<string>();

            switch (fileExtention)
            {
                case FileType.ppt:
                case FileType.doc:
                case FileType.xls:
                    DsoDataExtraction();
                    break;
                case FileType.pptx:
                case FileType.docx:
                case FileType.xlsx:
                    OpenXmlDataExtraction();
                    break;
                case FileType.msg:
                    EmailDataExtraction();
                    break;
                case FileType.pdf:
                    PdfDataExtraction();
                    break;
            }
        }

        /// <summary>
        /// Fetches specifically microsoft office files' metadata (office '97-2007)
        /// </summary>
        private void DsoDataExtraction()
        {
            OleDocumentPropertiesClass docProperties = new OleDocumentPropertiesClass();
            // Opens the file read-only (false).
            docProperties.Open(filePath, false, dsoFileOpenOptions.dsoOptionUseMBCStringsForNewSets);

            foreach (CustomProperty prop in docProperties.CustomProperties)
            {
                // Custom properties are added first. A custom property whose name matches one of
                // the "Office - ..." keys below makes the later Add throw. A property whose Value
                // is null throws when ToString is called on it.
                properties.Add(prop.Name, prop.Value.ToString());
            }

            properties.Add("Office - Application Name", docProperties.SummaryProperties.ApplicationName);
            properties.Add("Office - Author", docProperties.SummaryProperties.Author);
            properties.Add("Office - Category", docProperties.SummaryProperties.Category);
            properties.Add("Office - Character Count", docProperties.SummaryProperties.CharacterCount.ToString());
            properties.Add("Office - Character Count With Spaces", docProperties.SummaryProperties.CharacterCountWithSpaces.ToString());
            properties.Add("Office - Comments", docProperties.SummaryProperties.Comments);
            properties.Add("Office - Company", docProperties.SummaryProperties.Company);
            // DSO dates can be null, and getString maps null to "".
            properties.Add("Office - Date Created", getString(docProperties.SummaryProperties.DateCreated));
            properties.Add("Office - Date Last Printed", getString(docProperties.SummaryProperties.DateLastPrinted));
            properties.Add("Office - Date Last Saved", getString(docProperties.SummaryProperties.DateLastSaved));
            properties.Add("Office - Hidden Slide Count", docProperties.SummaryProperties.HiddenSlideCount.ToString());
            properties.Add("Office - Keywords", docProperties.SummaryProperties.Keywords);
            properties.Add("Office - Last Saved By", docProperties.SummaryProperties.LastSavedBy);
            properties.Add("Office - Line Count", docProperties.SummaryProperties.LineCount.ToString());
            properties.Add("Office - Manager", docProperties.SummaryProperties.Manager);
            properties.Add("Office - Multimedia Clip Count", docProperties.SummaryProperties.MultimediaClipCount.ToString());
            properties.Add("Office - Note Count", docProperties.SummaryProperties.NoteCount.ToString());
            properties.Add("Office - Page Count", docProperties.SummaryProperties.PageCount.ToString());
            properties.Add("Office - Paragraph Count", docProperties.SummaryProperties.ParagraphCount.ToString());
            properties.Add("Office - Presentation Format", docProperties.SummaryProperties.PresentationFormat);
            properties.Add("Office - Revision Number", docProperties.SummaryProperties.RevisionNumber);
            properties.Add("Office - Shared Document", docProperties.SummaryProperties.SharedDocument.ToString());
            properties.Add("Office - Slide Count", docProperties.SummaryProperties.SlideCount.ToString());
            properties.Add("Office - Subject", docProperties.SummaryProperties.Subject);
            properties.Add("Office - Template", docProperties.SummaryProperties.Template);
            properties.Add("Office - Title", docProperties.SummaryProperties.Title);
            properties.Add("Office - Total Edit Time", docProperties.SummaryProperties.TotalEditTime.ToString());
            properties.Add("Office - Version", docProperties.SummaryProperties.Version);
            properties.Add("Office - Word Count", docProperties.SummaryProperties.WordCount.ToString());
            docProperties.Close(false);
        }

        /// <summary>
        /// for DSO and PDFTron
        /// </summary>
        /// <param name="obj">a C# object</param>
        /// <returns></returns>
        private string getString(object obj)
        {
            if (obj == null)
            {
                return "";
            }
            return obj.ToString();
        }

        /// <summary>
        /// for PDFTron
        /// </summary>
        /// <param name="date">the date</param>
        /// <returns></returns>
        private string getStringFromPDFTronDate(pdftron.PDF.Date date)
        {
            if ((object)date == null || date.year == 0 || date.month == 0 || date.day == 0)
            {
                return "";
            }
            // Builds a local DateTime from the PDF fields and ignores any time-zone offset. A
            // component out of range, for example month 0, makes the DateTime constructor throw.
            DateTime d = new DateTime((int)date.year, (int)date.month, (int)date.day, (int)date.hour, (int)date.minute, (int)date.second);
            // For example, 2 PM on 5 March of some year is formatted as "03/05/yyyy 02:00:00 PM".
            // The separators and AM/PM designator follow the current culture.
            return d.ToString("MM/dd/yyyy hh:mm:ss tt");
        }

        /// <summary>
        /// Fetches specifically microsoft office files' metadata (office 2007 and newer)
        /// </summary>
        private void OpenXmlDataExtraction()
        {
            // Each helper opens and closes the package on its own, so the file is opened twice.
            PackageProperties docPackageProperties = GetPackageProps(filePath);
            Properties docExtendedProperties = GetExtendedProps(filePath);

            properties.Add("Office - Application Name", getInnerText(docExtendedProperties.Application));
            properties.Add("Office - Author", docPackageProperties.Creator);
            properties.Add("Office - Category", docPackageProperties.Category);
            properties.Add("Office - Character Count", getInnerText(docExtendedProperties.Characters));
            properties.Add("Office - Character Count With Spaces", getInnerText(docExtendedProperties.CharactersWithSpaces));
            properties.Add("Office - Comments", docPackageProperties.Description);
            properties.Add("Office - Company", getInnerText(docExtendedProperties.Company));
            properties.Add("Office - Date Created", getString(docPackageProperties.Created));
            properties.Add("Office - Date Last Printed", getString(docPackageProperties.LastPrinted));
            properties.Add("Office - Date Last Saved", getString(docPackageProperties.Modified));
            properties.Add("Office - Hidden Slide Count", getInnerText(docExtendedProperties.HiddenSlides));
            properties.Add("Office - Keywords", docPackageProperties.Keywords);
            properties.Add("Office - Last Saved By", docPackageProperties.LastModifiedBy);
            properties.Add("Office - Line Count", getInnerText(docExtendedProperties.Lines));
            properties.Add("Office - Manager", getInnerText(docExtendedProperties.Manager));
            properties.Add("Office - Multimedia Clip Count", getInnerText(docExtendedProperties.MultimediaClips));
            properties.Add("Office - Note Count", getInnerText(docExtendedProperties.Notes));
            properties.Add("Office - Page Count", getInnerText(docExtendedProperties.Pages));
            properties.Add("Office - Paragraph Count", getInnerText(docExtendedProperties.Paragraphs));
            properties.Add("Office - Presentation Format", getInnerText(docExtendedProperties.PresentationFormat));
            properties.Add("Office - Revision Number", docPackageProperties.Revision);
            properties.Add("Office - Shared Document", getInnerText(docExtendedProperties.SharedDocument));
            properties.Add("Office - Slide Count", getInnerText(docExtendedProperties.Slides));
            properties.Add("Office - Subject", docPackageProperties.Subject);
            properties.Add("Office - Template", getInnerText(docExtendedProperties.Template));
            properties.Add("Office - Title", docPackageProperties.Title);
            properties.Add("Office - Total Edit Time", getInnerText(docExtendedProperties.TotalTime));
            properties.Add("Office - Version", docPackageProperties.Version);
            // Words is handled inline and has the same null-to-"" behaviour as getInnerText.
            properties.Add("Office - Word Count", docExtendedProperties.Words != null ? docExtendedProperties.Words.Text : "");
        }

        /// <summary>
        /// for openXML
        /// </summary>
        /// <param name="obj">openXmlElement</param>
        /// <returns></returns>
        private string getInnerText(DocumentFormat.OpenXml.OpenXmlElement obj)
        {
            if ((object)obj == null)
            {
                return "";
            }
            return obj.InnerText;
        }

        /// <summary>
        /// Fetches specifically microsoft 'open xml' office (office 2007) files' package properties (uses system.IO.Packaging)
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns>fetchs the file's package properties</returns>
        private PackageProperties GetPackageProps(string path)
        {
            if (path.EndsWith(".pptx"))
            {
                PresentationDocument doc = PresentationDocument.Open(path, false);
                // The properties object is read after doc.Close(), so it must not depend on the
                // package still being open.
                PackageProperties coreProp = doc.PackageProperties;
                doc.Close();
                return coreProp;
            }
            else if (path.EndsWith(".docx"))
            {
                WordprocessingDocument doc = WordprocessingDocument.Open(path, false);
                PackageProperties coreProp = doc.PackageProperties;
                doc.Close();
                return coreProp;
            }
            else if (path.EndsWith(".xlsx"))
            {
                SpreadsheetDocument doc = SpreadsheetDocument.Open(path, false);
                PackageProperties coreProp = doc.PackageProperties;
                doc.Close();
                return coreProp;
            }
            else
            {
                throw new Exception("bad file type");
            }
        }

        /// <summary>
        /// Fetches specifically microsoft 'open xml' office (office 2007) files' extended properties (uses DocumentFormat.OpenXml)
        /// </summary>
        /// <param name="path">file path</param>
        /// <returns>fetchs the file's extended properties</returns>
        private Properties GetExtendedProps(string path)
        {
            if (path.EndsWith(".pptx"))
            {
                PresentationDocument doc = PresentationDocument.Open(path, false);
                // Uses empty properties when the package has no extended-properties part.
                Properties coreProp = doc.ExtendedFilePropertiesPart != null ? doc.ExtendedFilePropertiesPart.Properties : new Properties();
                doc.Close();
                return coreProp;
            }
            else if (path.EndsWith(".docx"))
            {
                WordprocessingDocument doc = WordprocessingDocument.Open(path, false);
                Properties coreProp = doc.ExtendedFilePropertiesPart != null ? doc.ExtendedFilePropertiesPart.Properties : new Properties();
                doc.Close();
                return coreProp;
            }
            else if (path.EndsWith(".xlsx"))
            {
                SpreadsheetDocument doc = SpreadsheetDocument.Open(path, false);
                Properties coreProp = doc.ExtendedFilePropertiesPart != null ? doc.ExtendedFilePropertiesPart.Properties : new Properties();
                doc.Close();
                return coreProp;
            }
            else
            {
                throw new Exception("Not an Open XML file format");
            }
        }

        /// <summary>
        /// Fetches specifically email's properties (uses 'iwantedue.OutlookStorage' library)
        /// </summary>
        private void EmailDataExtraction()
        {
            Stream source = File.Open(filePath, FileMode.Open, FileAccess.Read);
            Message email = new Message(source);
            // The stream is closed before the message is read. Any access that goes back to the
            // stream later depends on the library having already loaded the data.
            source.Close();

            if (outputPath != null)
            {
                // Attachments are written only when an output path was passed to the constructor;
                // otherwise the Attachments property stays null.
                ExtractAttachments(email);
            }

            properties.Add("Office - Subject", email.Subject);
            properties.Add("Office - Date Created", email.CreationDate);
            properties.Add("MSG - From Name", email.From);
            properties.Add("MSG - From Email", email.FromEmail);
            properties.Add("MSG - Reply To", email.ReplyTo);
            properties.Add("MSG - Date Received", email.ReceivedDate);
            properties.Add("MSG - Importance", email.ImportanceLevel.ToString());
            properties.Add("MSG - Received By Name", email.ReceivedByName);
            properties.Add("MSG - Sent On", email.SentOn);
            properties.Add("MSG - Conversation Topic", email.ConversationTopic);

            properties.Add("Office - Date Last Saved", email.LastSaveTime);

            string to = "";
            string cc = "";
            string bcc = "";
            string allRecipeints = "";

            foreach (Recipient recipient in email.Recipients)
            {
                // Uses the display name when the recipient has no SMTP address.
                string address = (recipient.Email != string.Empty ? recipient.Email : recipient.DisplayName);
                // Every address ends with ";". Two To recipients "a" and "b" give "a;b;", and no
                // recipients give "".
                allRecipeints += address + ";";
                switch (recipient.Type)
                {
                    case RecipientType.To:
                        recipientsTo.Add(address);
                        to += address + ";";
                        break;
                    case RecipientType.CC:
                        recipientsCc.Add(address);
                        cc += address + ";";
                        break;
                    case RecipientType.BCC:
                        recipientsBcc.Add(address);
                        bcc += address + ";";
                        break;
                }
            }

            properties.Add("MSG - Recipients: To", to);
            properties.Add("MSG - Recipients: CC", cc);
            properties.Add("MSG - Recipients: BCC", bcc);
            properties.Add("MSG - Recipients: All", allRecipeints);

            email.Dispose();
        }

        /// <summary>
        /// This is a very rough way to determine if an attachment is an image.
        /// </summary>
        /// <param name="RTFBody"></param>
        /// <param name="filename"></param>
        /// <returns></returns>
        private bool isImageFile(string RTFBody, string filename)
        {
            // This name identifies inline bitmaps, which are always treated as images.
            if (filename == "Picture (Device Independent Bitmap)")
            {
                return true;
            }

            string[] validExtensions = { ".png", ".jpg" };

            foreach (string extension in validExtensions)
            {
                // A png or jpg counts as an image only when the RTF body refers to it as
                // "cid:<name>". An unreferenced png is treated as a normal attachment. A null RTF
                // body refers to nothing.
                if (Path.GetExtension(filename).ToLower() == extension.ToLower() && RTFBody != null && RTFBody.Contains("cid:" + filename))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Will extract all the attachments (not png or jpg) as files to the output directory
        /// </summary>
        /// <param name="message"></param>
        private void ExtractAttachments(Message message)
        {
            attachments = new List<string>();

            foreach (Attachment attachment in message.Attachments)
            {
                // The complement of ExtractImages: every attachment ends up in exactly one of the
                // two lists.
                if (!isImageFile(message.BodyRTF, attachment.Filename))
                {
                    string outputFile = getOutputFilePath(attachment.Filename);
                    attachments.Add(outputFile);
                    byte[] bytes = attachment.Data;
                    // File.Create overwrites an existing file, so two attachments with the same
                    // name leave only the later one on disk, while both are listed.
                    FileStream fs = System.IO.File.Create(outputFile);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Alternative way of calling and extracting attachments from the email.
        /// </summary>
        /// <param name="targetDirectory">output directory</param>
        /// <returns>list of the fileNames (full path)</returns>
        public List<string> ExtractAttachments(string targetDirectory)
        {
            Stream source = File.Open(filePath, FileMode.Open, FileAccess.Read);
            Message email = new Message(source);
            // Replaces the output path given to the constructor for this and any later extraction.
            outputPath = targetDirectory;
            ExtractAttachments(email);
            source.Close();
            return attachments;
        }

        /// <summary>
        /// Extracts the images from the email. These are the images that are 'embeded' in the email, as opposed to being attachments.
        /// </summary>
        /// <param name="message"></param>
        private void ExtractImages(Message message)
        {
            images = new List<string>();

            foreach (Attachment attachment in message.Attachments)
            {
                if (isImageFile(message.BodyRTF, attachment.Filename))
                {
                    string outputFile = getOutputFilePath(attachment.Filename);
                    images.Add(outputFile);
                    byte[] bytes = attachment.Data;
                    FileStream fs = System.IO.File.Create(outputFile);
                    fs.Write(bytes, 0, bytes.Length);
                    fs.Close();
                }
            }
        }

        /// <summary>
        /// Builds the path in the output directory for a file name taken from the email, keeping only its last component.
        /// </summary>
        /// <param name="fileName">file name as stored in the email</param>
        /// <returns>full path of the file in the output directory</returns>
        private string getOutputFilePath(string fileName)
        {
            // Path.GetFileName drops any directory part stored in the email, so output stays
            // inside outputPath. With a name of "a\b.txt", the file is written as outputPath +
            // "\b.txt".
            return outputPath + "\\" + Path.GetFileName(fileName);
        }

        /// <summary>
        /// Alternative way of calling and extracting images from the email. Note that only images that are png or jpg are detected.
        /// </summary>
        /// <param name="targetDirectory">output directory</param>
        /// <returns>list of the fileNames (full path)</returns>
        public List<string> ExtractImages(string targetDirectory)
        {
            Stream source = File.Open(filePath, FileMode.Open, FileAccess.Read);
            Message email = new Message(source);
            outputPath = targetDirectory;
            ExtractImages(email);
            source.Close();
            return images;
        }

        /// <summary>
        /// Tries to extract the messages from an email, and save it as a .msg
        /// </summary>
        /// <param name="message"></param>
        private void ExtractMessages(Message message)
        {
            messages = new List<string>();

            foreach (Message m in message.Messages)
            {
                // Removes the characters : \ / ? < > * " | from the subject. Other characters
                // Windows forbids are not removed. An empty subject gives ".msg", and two messages
                // with the same subject map to the same path.
                string subject = Regex.Replace(m.Subject, "[\\:\\\\\\/\\?\\<\\>\\*\"\\|]", "");
                string fileNameAndPath = outputPath + "\\" + subject + ".msg";
                m.Save(fileNameAndPath);
                messages.Add(fileNameAndPath);
            }
        }

        /// <summary>
        /// Alternative way of calling and extracting messages from the email.
        /// </summary>
        /// <param name="outputPath">output directory</param>
        /// <returns>list of the fileNames (full path)</returns>
        public List<string> ExtractMessages(string outputPath)
        {
            Stream source = File.Open(filePath, FileMode.Open, FileAccess.Read);
            Message email = new Message(source);
            this.outputPath = outputPath;
            ExtractMessages(email);
            source.Close();
            return messages;
        }

        /// <summary>
        /// Fetches specifically pdf's properties (uses 'PDFTron' library)
        /// </summary>
        public void PdfDataExtraction()
        {
            PDFDoc doc = new PDFDoc(filePath);
            PDFDocInfo docInfo = doc.GetDocInfo();
            properties.Add("Office - Author", docInfo.GetAuthor());
            properties.Add("PDF - Creator", docInfo.GetCreator());
            properties.Add("PDF - Producer", docInfo.GetProducer());
            properties.Add("Office - Date Created", getStringFromPDFTronDate(docInfo.GetCreationDate()));
            properties.Add("Office - Date Last Saved", getStringFromPDFTronDate(docInfo.GetModDate()));
            properties.Add("Office - Keywords", docInfo.GetKeywords());
            // The page count is an int here, so getString only turns it into text.
            properties.Add("Office - Page Count", getString(doc.GetPageCount()));
            properties.Add("Office - Subject", docInfo.GetSubject());
            properties.Add("Office - Title", docInfo.GetTitle());
        }
    }
}

/*
 * Runs form-filling scenarios inside a second application domain. That domain's configuration
 * file, written to a temp folder, sets the settings and data base paths, a date-field exception
 * and a service endpoint. Each scenario is a static method handed to InDomain, which runs it there
 * through DoCallBack. The scenario leaves its observations as a string array under the domain data
 * key "items", and InDomain returns that array for the xUnit test in the calling domain to assert
 * on. The scenarios build their own templates and submission XML, fill them through
 * COutput.MakeForm and read the output back; the last test parses XML in the test's own domain.
 */
using System;
using System.Collections;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Enterprise.Tests
{
    public class FormItTests
    {
        // FormIt takes its settings and data folders from the running program's appSettings, so
        // the tests run in an application domain whose configuration names a temp folder. Its
        // paths are Windows paths: under the folder they become names with backslashes in them.
        static readonly Lazy<AppDomain> domain = new Lazy<AppDomain>(() =>
        {
            // The same folder string, with its trailing slash, goes into both base path values
            // below; the scenarios append backslash-separated segments to the paths Settings
            // derives from it.
            string folder = TestPaths.NewFolder() + "/";
            string config = Path.Combine(folder, "formit.config");
            // The file is written before the domain is created, because
            // AppDomainSetup.ConfigurationFile makes the new domain read it as its configuration.
            // IgnoreDateFields names Born, which is why the PDF test expects Born to keep its
            // year-first form while Visit is rewritten.
            File.WriteAllText(config, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
                "    <add key=\"FormItSettingsBasePath\" value=\"" + folder + "\" />\n" +
                "    <add key=\"FormItDataBasePath\" value=\"" + folder + "\" />\n" +
                "    <add key=\"IgnoreDateFields\" value=\"Born\" />\n" +
                "    <add key=\"FortisInstallType\" value=\"blue\" />\n" +
                "  </appSettings>\n  <system.serviceModel>\n    <client>\n" +
                // No FortisBlue services answer here.
                "      <endpoint name=\"BasicHttpBinding_IDocumentService\" address=\"http://127.0.0.1:9/FortisBlueServices/DocumentService.svc\" binding=\"basicHttpBinding\" contract=\"DORLERIA.FortisBlue.ServiceModel.IDocumentService\" />\n" +
                "    </client>\n  </system.serviceModel>\n</configuration>\n");
            // ApplicationBase is the test's own base directory, so the new domain loads the same
            // test and library assemblies and can run the static scenario methods.
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
            // Lazy's default mode creates this domain once, on first use, so every test of the
            // class shares it and its folder.
            AppDomain created = AppDomain.CreateDomain("FormItTests", null, setup);
            // Stored in the new domain, this is what Folder reads when code runs inside it.
            created.SetData("folder", folder);
            return created;
        });

        /// <summary>
        /// Gives other code in the assembly the same lazily created domain.
        /// </summary>
        internal static AppDomain Domain
        {
            get { return domain.Value; }
        }

        /// <summary>
        /// The delegate runs in the created domain, and only that domain's data slots carry results
        /// back. Each scenario ends by setting "items", so the array returned is the one the body
        /// just stored; a string array is used because it can cross between domains by value.
        /// </summary>
        static string[] InDomain(CrossAppDomainDelegate body)
        {
            domain.Value.DoCallBack(body);
            return (string[])domain.Value.GetData("items");
        }

        static string Folder
        {
            // GetData reads the slot of whichever domain the code runs in, so this yields the
            // folder only inside the created domain.
            get { return (string)AppDomain.CurrentDomain.GetData("folder"); }
        }

        // A one-page AcroForm with a text field for each name.
        internal static void MakeTemplate(string path, params string[] names)
        {
            // Each dictionary serves as both the text field and its widget annotation, so one
            // object goes into the form's /Fields and into the page's /Annots.
            PdfDocument pdf = new PdfDocument();
            PdfPage page = pdf.AddPage();
            PdfArray fields = new PdfArray(pdf);
            PdfArray annots = new PdfArray(pdf);
            for (int i = 0; i < names.Length; i++)
            {
                PdfDictionary field = new PdfDictionary(pdf);
                field.Elements.SetName("/Type", "/Annot");
                field.Elements.SetName("/Subtype", "/Widget");
                field.Elements.SetName("/FT", "/Tx");
                field.Elements.SetString("/T", names[i]);
                // XRect takes x, y, width and height, so field i sits at y = 700 - 40i. With three
                // names the fields are at 700, 660 and 620, each 20 high, with no overlap.
                field.Elements["/Rect"] = new PdfRectangle(new PdfSharp.Drawing.XRect(72, 700 - i * 40, 228, 20));
                field.Elements["/P"] = page;
                // Registering the dictionary as an indirect object is what gives it the Reference
                // added to both arrays on the next lines.
                pdf.Internals.AddObject(field);
                fields.Elements.Add(field.Reference);
                annots.Elements.Add(field.Reference);
            }
            page.Elements["/Annots"] = annots;
            PdfDictionary acroForm = new PdfDictionary(pdf);
            acroForm.Elements["/Fields"] = fields;
            pdf.Internals.AddObject(acroForm);
            // The catalog entry is what PdfReader later exposes as AcroForm, through which the
            // test looks fields up by their /T names.
            pdf.Internals.Catalog.Elements["/AcroForm"] = acroForm.Reference;
            pdf.Save(path);
        }

        // A web form submission as 007 moves it to Processing: the template beside the
        // submission's XML, filled through COutput.MakeForm and CPDF.
        static void FillTemplateFromSubmission()
        {
            string templateGuid = Guid.NewGuid().ToString();
            string submission = Guid.NewGuid().ToString();
            // The template record ties the GUID to a name and a file. The selected form points at
            // it through strTemplateGUID, and File names the PDF put beside the submission's XML.
            Settings settings = new Settings();
            settings.SetTemplateValue(templateGuid, "Name", "Intake");
            settings.SetTemplateValue(templateGuid, "File", "intake.pdf");

            // The folder is built from the same web form name and submission GUID that are set on
            // output below as strWebForm and strInputGUID.
            string processing = settings.GetBaseDataDirectory() + "\\Data\\Processing\\Intake\\" + submission;
            Directory.CreateDirectory(processing);
            // The template has three fields; the XML's Shoe element has no field and is the entry
            // expected in alNotFoundInTemplate.
            MakeTemplate(processing + "\\intake.pdf", "FirstName", "Visit", "Born");
            File.WriteAllText(processing + "\\data.xml", "<ns:form xmlns:ns=\"urn:formit\"><FirstName>Ada</FirstName>" +
                "<Visit>2024-03-05</Visit><Born>1815-12-10</Born><Shoe>42</Shoe></ns:form>");

            ArrayList fields = new ArrayList(), values = new ArrayList(), multiValue = new ArrayList();
            // GetXML fills the three lists by reference; only the values and the multi-value list
            // are handed on to COutput.
            new XMLParse().GetXML(processing + "\\data.xml", ref fields, ref values, ref multiValue);
            COutput output = new COutput();
            output.alFFWithMultiValue = multiValue;
            output.alFormValues = values;
            output.fsSelectedForm = new FormSubmissionSettings { strGUID = Guid.NewGuid().ToString(), strName = "Intake PDF", strWebForm = "Intake", strTemplateGUID = templateGuid };
            // Empty tables: no field mapping and no barcode rows for this form.
            output.objFieldMapping = new object[0][];
            output.objBarcodes = new object[0][];
            output.strInputGUID = submission;
            output.strFormName = "Intake";
            // MakeForm returns the path of the file it wrote, which is opened below.
            string result = output.MakeForm();

            // Import mode is enough to read the field values back.
            PdfDocument filled = PdfReader.Open(result, PdfDocumentOpenMode.Import);
            ArrayList items = new ArrayList { result };
            foreach (string name in new[] { "FirstName", "Visit", "Born" })
            {
                // /V holds the value the fill wrote, giving for example Visit=03-05-2024.
                items.Add(name + "=" + filled.AcroForm.Fields[name].Elements.GetString("/V"));
            }
            // Appended after the three field entries, so the test can read the missing field as
            // the last item.
            items.AddRange(output.alNotFoundInTemplate);
            AppDomain.CurrentDomain.SetData("items", items.ToArray(typeof(string)));
        }

        [Fact]
        public void FillsAPdfTemplateFromASubmission()
        {
            // The regex's \1 back-reference requires the PDF's name to repeat the GUID that starts
            // its folder name. The folder's suffix is the selected form's strName, Intake PDF, not
            // strFormName. Items 1 to 3 are the field values, and the last item is the field the
            // template lacks.
            string[] items = InDomain(FillTemplateFromSubmission);
            // The output goes to Output\<web form>\<submission>-&-<form name>\<submission>.pdf.
            Assert.Matches(@"\\Data\\Output\\Intake\\([-0-9a-f]{36})-&-Intake PDF\\\1\.pdf$", items[0]);
            // Year-first dates are written month first, except in the fields IgnoreDateFields names.
            Assert.Equal(new[] { "FirstName=Ada", "Visit=03-05-2024", "Born=1815-12-10" }, new ArraySegment<string>(items, 1, 3));
            // A submitted field that the template lacks is reported.
            Assert.Equal("Shoe", items[items.Length - 1]);
        }

        // A Word template: its **Field** marks take the submitted values, a barcode field becomes a
        // picture of the barcode (Code 39 takes capitals, space and - . $ / + % as well as digits).
        static void FillWordTemplateFromSubmission()
        {
            string templateGuid = Guid.NewGuid().ToString();
            string submission = Guid.NewGuid().ToString();
            Settings settings = new Settings();
            // File names the .docx that is written into the submission folder below; no Name value
            // is set for this template.
            settings.SetTemplateValue(templateGuid, "File", "letter.docx");

            string processing = settings.GetBaseDataDirectory() + "\\Data\\Processing\\Letter\\" + submission;
            Directory.CreateDirectory(processing);
            using (WordprocessingDocument word = WordprocessingDocument.Create(processing + "\\letter.docx", WordprocessingDocumentType.Document))
            {
                // Each paragraph holds one run with one mark. The first run keeps its spaces
                // through SpaceProcessingModeValues.Preserve, so the space after Dear survives.
                word.AddMainDocumentPart().Document = new Document(new Body(
                    new Paragraph(new Run(new Text("Dear **FirstName**,") { Space = SpaceProcessingModeValues.Preserve })),
                    new Paragraph(new Run(new Text("**Order**"))),
                    new Paragraph(new Run(new Text("**Part**")))));
            }
            // Order and Part are the barcode fields. The value AB-12 X mixes capitals, digits, a
            // hyphen and a space, all within the Code 39 set.
            File.WriteAllText(processing + "\\data.xml", "<ns:form xmlns:ns=\"urn:formit\"><FirstName>Ada</FirstName><Order>ORD42</Order><Part>AB-12 X</Part></ns:form>");

            ArrayList fields = new ArrayList(), values = new ArrayList(), multiValue = new ArrayList();
            new XMLParse().GetXML(processing + "\\data.xml", ref fields, ref values, ref multiValue);
            COutput output = new COutput();
            output.alFFWithMultiValue = multiValue;
            output.alFormValues = values;
            output.fsSelectedForm = new FormSubmissionSettings { strGUID = Guid.NewGuid().ToString(), strName = "Letter", strWebForm = "Letter", strTemplateGUID = templateGuid };
            output.objFieldMapping = new object[0][];
            // Each barcode row gives a field name, a symbology name and a third value left at No.
            output.objBarcodes = new[] { new object[] { "Order", "Code 128", "No" }, new object[] { "Part", "Code 39", "No" } };
            output.strInputGUID = submission;
            output.strFormName = "Letter";
            string result = output.MakeForm();

            using (WordprocessingDocument word = WordprocessingDocument.Open(result, false))
            {
                // The extension comes first, checking that the output is still a .docx file.
                ArrayList items = new ArrayList { Path.GetExtension(result) };
                foreach (Paragraph paragraph in word.MainDocumentPart.Document.Body.Elements<Paragraph>())
                {
                    // A barcode paragraph's mark gives way to a picture, so its InnerText is
                    // empty; the expected list has two empty strings for Order and Part.
                    items.Add(paragraph.InnerText);
                }
                // The decoded texts are expected in the order Order, then Part, as the image parts
                // are enumerated.
                foreach (ImagePart picture in word.MainDocumentPart.ImageParts)
                {
                    using (Stream stream = picture.GetStream())
                    using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(stream))
                    {
                        // BarcodeReader.Decode returns null when it finds no barcode, so an
                        // unreadable picture makes this line throw rather than produce a wrong
                        // value.
                        items.Add(new ZXing.BarcodeReader().Decode(bitmap).Text);
                    }
                }
                AppDomain.CurrentDomain.SetData("items", items.ToArray(typeof(string)));
            }
        }

        [Fact]
        public void FillsAWordTemplateFromASubmission()
        {
            // The expected array holds the extension, the three paragraph texts, then the two
            // decoded barcodes.
            Assert.Equal(new[] { ".docx", "Dear Ada,", "", "", "ORD42", "AB-12 X" }, InDomain(FillWordTemplateFromSubmission));
        }

        static void StorePasswords()
        {
            Settings settings = new Settings();
            // The ä checks that non-ASCII text comes back unchanged from its stored form.
            settings.SetGeneralValue("SMTPPassword", "pässword 1");
            settings.SetServiceValue("AccountPass", "svc-secret");
            // The raw file is read to check that the password text is not stored as written.
            string stored = File.ReadAllText(settings.GetBaseDirectory() + "\\Settings\\GeneralSettings.xml");
            // ISO-8859-1 maps each character from 0 to 255 to one byte, so the RC4 output string
            // becomes its bytes; the nine plaintext characters give nine hex pairs.
            AppDomain.CurrentDomain.SetData("items", new[] { settings.GetGeneral().strSMTPPassword, settings.GetService().strAccountPass,
                stored.Contains("pässword").ToString(), BitConverter.ToString(System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(new WTIRC4.RC4().Encrypt("Key", "Plaintext", false))) });
        }

        [Fact]
        public void StoresPasswordsRc4EncryptedAndReadsThemBack()
        {
            string[] items = InDomain(StorePasswords);
            // Values read back through GetGeneral and GetService equal what was set.
            Assert.Equal("pässword 1", items[0]);
            Assert.Equal("svc-secret", items[1]);
            // False means the plain password does not appear in GeneralSettings.xml.
            Assert.Equal("False", items[2]);
            // The published RC4 test vector: stored files from elsewhere decrypt the same.
            Assert.Equal("BB-F3-16-E8-D9-40-AF-0A-D3", items[3]);
        }

        // A standalone user whose password is set now, and one stored as older versions stored it
        // (the RC4 encryption that EncryptString gives), sign in through 032's credential check.
        static void StoreStandaloneUserPasswords()
        {
            Settings settings = new Settings();
            // Setting the password writes clerk's row, in its stored form, to
            // StandaloneUsersSettings.xml.
            settings.SetStandaloneUserValue("clerk", "Password", "pässword 2");
            string file = settings.GetBaseDirectory() + "\\Settings\\StandaloneUsersSettings.xml";
            FormItDataSet.dtStandaloneUsersDataTable users = new FormItDataSet.dtStandaloneUsersDataTable();
            // The typed table reads the file so that the stored value can be compared and an extra
            // row added.
            users.ReadXml(file);
            string stored = ((FormItDataSet.dtStandaloneUsersRow)users.Rows[0]).Password;
            // The second row holds an EncryptString value, the kind DecryptString reverses.
            FormItDataSet.dtStandaloneUsersRow older = (FormItDataSet.dtStandaloneUsersRow)users.NewRow();
            older.Username = "older";
            older.Password = settings.EncryptString("old pässword");
            users.AdddtStandaloneUsersRow(older);
            // IgnoreSchema writes the rows without an inline schema.
            users.WriteXml(file, System.Data.XmlWriteMode.IgnoreSchema);
            FormItService service = new FormItService();
            ResultInfo result = new ResultInfo();
            // The items are: whether clerk's stored value decrypts back (False), the right
            // password (True), a password that differs only by a for ä (False), and the older
            // row's password (True). The same ResultInfo is passed by reference to all three
            // calls.
            AppDomain.CurrentDomain.SetData("items", new[] { (settings.DecryptString(stored) == "pässword 2").ToString(),
                service.IsFortisUserAuthenticated(new UserInfo { UserName = "clerk", Password = "pässword 2" }, ref result, "").ToString(),
                service.IsFortisUserAuthenticated(new UserInfo { UserName = "clerk", Password = "password 2" }, ref result, "").ToString(),
                service.IsFortisUserAuthenticated(new UserInfo { UserName = "older", Password = "old pässword" }, ref result, "").ToString() });
        }

        [Fact]
        public void StandaloneUserPasswordsAreStoredHashedAndOlderOnesStillSignIn()
        {
            // The stored password does not decrypt back; the right one signs in, a wrong one not.
            Assert.Equal(new[] { "False", "True", "False", "True" }, InDomain(StoreStandaloneUserPasswords));
        }

        // A message that no SMTP server takes (nothing listens on the port).
        static void SendToAClosedPort()
        {
            CEmail email = new CEmail();
            // The server string carries the port after a colon, and SSL is given as the string
            // false.
            email.gsGeneral = new GeneralSettings { strSMTPServer = "127.0.0.1:9", strSMTPUseSSL = "false" };
            email.fsSelectedForm = new FormSubmissionSettings { strEmailTo = "clerk@example.org", strEmailFrom = "formit@example.org" };
            // CreateEmail's result is turned to text; the test expects False rather than an
            // exception.
            AppDomain.CurrentDomain.SetData("items", new[] { email.CreateEmail().ToString() });
        }

        [Fact]
        public void AnEmailThatIsNotSentIsReportedSo()
        {
            Assert.Equal(new[] { "False" }, InDomain(SendToAClosedPort));
        }

        // Two repeating sections, one named with the start of the other's name: only the
        // instances of the same section are padded to the same fields.
        [Fact]
        public void RepeatingSectionsArePaddedOnlyWithTheirOwnFields()
        {
            // Unlike the other tests, this parse runs in the test's own domain, on a file in a
            // fresh temp folder.
            string xml = Path.Combine(TestPaths.NewFolder(), "data.xml");
            File.WriteAllText(xml, "<ns:form xmlns:ns=\"urn:formit\"><Item><Name>Pen</Name></Item><Item><Name>Ink</Name><Qty>2</Qty></Item>" +
                "<ItemNote><Text>Urgent</Text></ItemNote></ns:form>");
            ArrayList fields = new ArrayList(), values = new ArrayList(), multiValue = new ArrayList();
            new XMLParse().GetXML(xml, ref fields, ref values, ref multiValue);
            // The first Item lacks Qty and is padded with it, giving Name, Qty, Name, Qty.
            // ItemNote's name starts with Item, yet it neither gains Item's fields nor gives Text
            // to the Items, so Text appears once.
            Assert.Equal(new[] { "Name", "Qty", "Name", "Qty", "Text" }, fields.ToArray(typeof(string)));
        }
    }
}

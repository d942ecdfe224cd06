// Stand-in for ceTe DynamicPDF Merger: opens a PDF with PDFsharp, fills its AcroForm fields and
// draws page elements over its pages.
using System.Collections.Generic;
using System.IO;
using PdfSharp.Pdf;
using PdfSharp.Pdf.AcroForms;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.IO;
using ceTe.DynamicPDF.Forms;
using ceTe.DynamicPDF.Merger.Forms;

namespace ceTe.DynamicPDF.Merger
{
    public class PdfDocument
    {
        internal readonly PdfSharp.Pdf.PdfDocument Pdf;
        public readonly Form Form;

        public PdfDocument(byte[] data)
        {
            Pdf = PdfReader.Open(new MemoryStream(data), PdfDocumentOpenMode.Modify);
            Form = new Form(Pdf);
        }
    }

    public class MergeDocument : Document
    {
        readonly PdfSharp.Pdf.PdfDocument pdf;
        public readonly Form Form;

        public MergeDocument(string filePath) : this(new PdfDocument(File.ReadAllBytes(filePath))) { }

        public MergeDocument(PdfDocument document)
        {
            pdf = document.Pdf;
            Form = document.Form;
            foreach (PdfPage pdfPage in pdf.Pages)
            {
                Page page = new Page();
                page.Dimensions.Width = (float)pdfPage.Width.Point;
                page.Dimensions.Height = (float)pdfPage.Height.Point;
                Pages.Add(page);
            }
        }

        public override void Draw(string filePath)
        {
            for (int i = 0; i < Pages.Count; i++)
            {
                Pages[i].DrawOn(pdf.Pages[i]);
            }
            if (pdf.AcroForm != null)
            {
                // Viewers build the filled fields' appearance.
                pdf.AcroForm.Elements.SetBoolean("/NeedAppearances", true);
            }
            pdf.Save(filePath);
        }
    }
}

namespace ceTe.DynamicPDF.Forms
{
    public class Form
    {
        public readonly PdfFormFieldList Fields;

        internal Form(PdfSharp.Pdf.PdfDocument pdf)
        {
            Fields = new PdfFormFieldList(pdf);
        }
    }

    public class FormField
    {
        internal readonly PdfDictionary Field;

        internal FormField(PdfDictionary field)
        {
            Field = field;
        }

        public string Name
        {
            get { return Field.Elements.GetString("/T"); }
        }

        // Text takes the value; a check box is ticked by anything but "Off"; a choice by its name.
        public string Value
        {
            get { return Field.Elements.GetString("/V"); }
            set
            {
                PdfCheckBoxField checkBox = Field as PdfCheckBoxField;
                if (checkBox != null)
                {
                    checkBox.Checked = value != "Off" && value != "";
                }
                else if (Field is PdfRadioButtonField)
                {
                    Field.Elements.SetName("/V", "/" + value);
                }
                else
                {
                    Field.Elements.SetString("/V", value);
                }
            }
        }
    }
}

namespace ceTe.DynamicPDF.Merger.Forms
{
    // Top-level fields by index; any field by its full (dotted) name, or null.
    public class PdfFormFieldList
    {
        readonly PdfSharp.Pdf.PdfDocument pdf;

        internal PdfFormFieldList(PdfSharp.Pdf.PdfDocument pdf)
        {
            this.pdf = pdf;
        }

        public int Count
        {
            get { return pdf.AcroForm == null ? 0 : pdf.AcroForm.Fields.Count; }
        }

        public PdfFormField this[int index]
        {
            get { return new PdfFormField(pdf, pdf.AcroForm.Fields[index]); }
        }

        public PdfFormField this[string name]
        {
            get
            {
                PdfAcroField field = pdf.AcroForm == null ? null : pdf.AcroForm.Fields[name];
                return field == null ? null : new PdfFormField(pdf, field);
            }
        }
    }

    public class PdfFormField : FormField
    {
        readonly PdfSharp.Pdf.PdfDocument pdf;

        internal PdfFormField(PdfSharp.Pdf.PdfDocument pdf, PdfDictionary field) : base(field)
        {
            this.pdf = pdf;
        }

        PdfArray Kids
        {
            get { return Field.Elements.GetArray("/Kids"); }
        }

        public bool HasChildFields
        {
            get { return Kids != null && Kids.Elements.Count > 0; }
        }

        public List<PdfFormField> ChildFields
        {
            get
            {
                List<PdfFormField> children = new List<PdfFormField>();
                if (HasChildFields)
                {
                    foreach (PdfItem kid in Kids.Elements)
                    {
                        children.Add(new PdfFormField(pdf, (PdfDictionary)((PdfReference)kid).Value));
                    }
                }
                return children;
            }
        }

        // The widget that carries the field's place: the field itself or its first kid.
        PdfDictionary Widget
        {
            get { return HasChildFields ? ChildFields[0].Field : Field; }
        }

        PdfRectangle Rect
        {
            get { return Widget.Elements.GetRectangle("/Rect"); }
        }

        public float Width
        {
            get { return (float)Rect.Width; }
        }

        public float Height
        {
            get { return (float)Rect.Height; }
        }

        public float GetX(Page page)
        {
            return (float)Rect.X1 - page.Dimensions.LeftMargin;
        }

        // DynamicPDF measures from the top of the page.
        public float GetY(Page page)
        {
            return page.Dimensions.Height - (float)Rect.Y2 - page.Dimensions.TopMargin;
        }

        public int GetOriginalPageNumber()
        {
            PdfDictionary widget = Widget;
            for (int i = 0; i < pdf.Pages.Count; i++)
            {
                PdfArray annots = pdf.Pages[i].Elements.GetArray("/Annots");
                if (annots == null) { continue; }
                foreach (PdfItem annot in annots.Elements)
                {
                    PdfReference reference = annot as PdfReference;
                    if (reference != null && reference.Value == widget)
                    {
                        return i + 1;
                    }
                }
            }
            return 1;
        }
    }
}

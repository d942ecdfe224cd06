using System.Collections;

// The template, web form and submission lists that the FormIt service hands to its client.

public class TemplateFieldList
{
    public string strTemplateGUID = "";
    public string strTemplateType = "";
    public TemplateField[] arrTemplateFields;

    public class TemplateField
    {
        public string strFieldName = "";
    }
}

public class WebFormFieldList
{
    public string strWebFormName = "";
    public ArrayList alWebFormFields;
}

public class WebFormSubmissions
{
    public string strWebFormSubmissionFullPath = "";
    public string strWebFormSubmissionGUID = "";
    public WebFormSubmissionField[] arrFormSubmissionFields;

    public class WebFormSubmissionField
    {
        public string strFieldName = "";
        public string strFieldValue = "";
    }
}

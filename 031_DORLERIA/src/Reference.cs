using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Web.Services.Protocols;
using System.ComponentModel;


/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Web.Services.WebServiceBindingAttribute(Name="transformBinding", Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.Xml.Serialization.SoapIncludeAttribute(typeof(OptionDummy))]
[System.Xml.Serialization.SoapIncludeAttribute(typeof(TransformResponse))]
[System.Xml.Serialization.SoapIncludeAttribute(typeof(Option))]
public class transform : System.Web.Services.Protocols.SoapHttpClientProtocol {
    
    private System.Threading.SendOrPostCallback TransformOperationCompleted;
    
    /// <remarks/>
    public transform() {
        this.Url = "http://www.outsideinsdk.com/transformation_server/transform.cgi";
    }
    
    /// <remarks/>
    public event TransformCompletedEventHandler TransformCompleted;
    
    /// <remarks/>
    [System.Web.Services.Protocols.SoapRpcMethodAttribute("http://www.outsideinsdk.com/transformation_server/transform/1/0/#Transform", RequestNamespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/", ResponseNamespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [return: System.Xml.Serialization.SoapElementAttribute("result")]
    public uint Transform(IOSpec source, IOSpec sink, string outputFormat, string optionSet, Option[] options, out stringData resultMsg, out IOSpec[] resultDocs) {
        object[] results = this.Invoke("Transform", new object[] {
                    source,
                    sink,
                    outputFormat,
                    optionSet,
                    options});
        resultMsg = ((stringData)(results[1]));
        resultDocs = ((IOSpec[])(results[2]));
        return ((uint)(results[0]));
    }
    
    /// <remarks/>
    public System.IAsyncResult BeginTransform(IOSpec source, IOSpec sink, string outputFormat, string optionSet, Option[] options, System.AsyncCallback callback, object asyncState) {
        return this.BeginInvoke("Transform", new object[] {
                    source,
                    sink,
                    outputFormat,
                    optionSet,
                    options}, callback, asyncState);
    }
    
    /// <remarks/>
    public uint EndTransform(System.IAsyncResult asyncResult, out stringData resultMsg, out IOSpec[] resultDocs) {
        object[] results = this.EndInvoke(asyncResult);
        resultMsg = ((stringData)(results[1]));
        resultDocs = ((IOSpec[])(results[2]));
        return ((uint)(results[0]));
    }
    
    /// <remarks/>
    public void TransformAsync(IOSpec source, IOSpec sink, string outputFormat, string optionSet, Option[] options) {
        this.TransformAsync(source, sink, outputFormat, optionSet, options, null);
    }
    
    /// <remarks/>
    public void TransformAsync(IOSpec source, IOSpec sink, string outputFormat, string optionSet, Option[] options, object userState) {
        if ((this.TransformOperationCompleted == null)) {
            this.TransformOperationCompleted = new System.Threading.SendOrPostCallback(this.OnTransformOperationCompleted);
        }
        this.InvokeAsync("Transform", new object[] {
                    source,
                    sink,
                    outputFormat,
                    optionSet,
                    options}, this.TransformOperationCompleted, userState);
    }
    
    private void OnTransformOperationCompleted(object arg) {
        if ((this.TransformCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            this.TransformCompleted(this, new TransformCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
        }
    }
    
    /// <remarks/>
    public new void CancelAsync(object userState) {
        base.CancelAsync(userState);
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class IOSpec {
    
    private stringData specField;
    
    private string specTypeField;
    
    /// <remarks/>
    public stringData spec {
        get {
            return this.specField;
        }
        set {
            this.specField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
    public string specType {
        get {
            return this.specTypeField;
        }
        set {
            this.specTypeField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class stringData {
    
    private string strField;
    
    private CharacterSetEnum charsetField;
    
    private bool base64Field;
    
    /// <remarks/>
    [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
    public string str {
        get {
            return this.strField;
        }
        set {
            this.strField = value;
        }
    }
    
    /// <remarks/>
    public CharacterSetEnum charset {
        get {
            return this.charsetField;
        }
        set {
            this.charsetField = value;
        }
    }
    
    /// <remarks/>
    public bool base64 {
        get {
            return this.base64Field;
        }
        set {
            this.base64Field = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class ParagraphAttributes {
    
    private bool spacingField;
    
    private bool heightField;
    
    private bool leftIndentField;
    
    private bool rightIndentField;
    
    private bool firstIndentField;
    
    /// <remarks/>
    public bool spacing {
        get {
            return this.spacingField;
        }
        set {
            this.spacingField = value;
        }
    }
    
    /// <remarks/>
    public bool height {
        get {
            return this.heightField;
        }
        set {
            this.heightField = value;
        }
    }
    
    /// <remarks/>
    public bool leftIndent {
        get {
            return this.leftIndentField;
        }
        set {
            this.leftIndentField = value;
        }
    }
    
    /// <remarks/>
    public bool rightIndent {
        get {
            return this.rightIndentField;
        }
        set {
            this.rightIndentField = value;
        }
    }
    
    /// <remarks/>
    public bool firstIndent {
        get {
            return this.firstIndentField;
        }
        set {
            this.firstIndentField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class CharacterAttributes {
    
    private bool boldField;
    
    private bool italicField;
    
    private bool underlineField;
    
    private bool doubleUnderlineField;
    
    private bool outlineField;
    
    private bool strikeoutField;
    
    private bool smallCapsField;
    
    private bool allCapsField;
    
    private bool hiddenField;
    
    private bool originalCharsetField;
    
    /// <remarks/>
    public bool bold {
        get {
            return this.boldField;
        }
        set {
            this.boldField = value;
        }
    }
    
    /// <remarks/>
    public bool italic {
        get {
            return this.italicField;
        }
        set {
            this.italicField = value;
        }
    }
    
    /// <remarks/>
    public bool underline {
        get {
            return this.underlineField;
        }
        set {
            this.underlineField = value;
        }
    }
    
    /// <remarks/>
    public bool doubleUnderline {
        get {
            return this.doubleUnderlineField;
        }
        set {
            this.doubleUnderlineField = value;
        }
    }
    
    /// <remarks/>
    public bool outline {
        get {
            return this.outlineField;
        }
        set {
            this.outlineField = value;
        }
    }
    
    /// <remarks/>
    public bool strikeout {
        get {
            return this.strikeoutField;
        }
        set {
            this.strikeoutField = value;
        }
    }
    
    /// <remarks/>
    public bool smallCaps {
        get {
            return this.smallCapsField;
        }
        set {
            this.smallCapsField = value;
        }
    }
    
    /// <remarks/>
    public bool allCaps {
        get {
            return this.allCapsField;
        }
        set {
            this.allCapsField = value;
        }
    }
    
    /// <remarks/>
    public bool hidden {
        get {
            return this.hiddenField;
        }
        set {
            this.hiddenField = value;
        }
    }
    
    /// <remarks/>
    public bool originalCharset {
        get {
            return this.originalCharsetField;
        }
        set {
            this.originalCharsetField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
public class tiffOptions {
    
    private TiffColorSpaceEnum colorSpaceField;
    
    private TiffCompressionEnum compressionField;
    
    private TiffByteOrderEnum byteOrderField;
    
    private TiffFillOrderEnum fillOrderField;
    
    private bool createOneFileField;
    
    /// <remarks/>
    public TiffColorSpaceEnum colorSpace {
        get {
            return this.colorSpaceField;
        }
        set {
            this.colorSpaceField = value;
        }
    }
    
    /// <remarks/>
    public TiffCompressionEnum compression {
        get {
            return this.compressionField;
        }
        set {
            this.compressionField = value;
        }
    }
    
    /// <remarks/>
    public TiffByteOrderEnum byteOrder {
        get {
            return this.byteOrderField;
        }
        set {
            this.byteOrderField = value;
        }
    }
    
    /// <remarks/>
    public TiffFillOrderEnum fillOrder {
        get {
            return this.fillOrderField;
        }
        set {
            this.fillOrderField = value;
        }
    }
    
    /// <remarks/>
    public bool createOneFile {
        get {
            return this.createOneFileField;
        }
        set {
            this.createOneFileField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class defaultMargins {
    
    private uint topField;
    
    private uint bottomField;
    
    private uint leftField;
    
    private uint rightField;
    
    /// <remarks/>
    public uint top {
        get {
            return this.topField;
        }
        set {
            this.topField = value;
        }
    }
    
    /// <remarks/>
    public uint bottom {
        get {
            return this.bottomField;
        }
        set {
            this.bottomField = value;
        }
    }
    
    /// <remarks/>
    public uint left {
        get {
            return this.leftField;
        }
        set {
            this.leftField = value;
        }
    }
    
    /// <remarks/>
    public uint right {
        get {
            return this.rightField;
        }
        set {
            this.rightField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
public class defaultFont {
    
    private string fontNameField;
    
    private ushort heightField;
    
    /// <remarks/>
    [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
    public string fontName {
        get {
            return this.fontNameField;
        }
        set {
            this.fontNameField = value;
        }
    }
    
    /// <remarks/>
    public ushort height {
        get {
            return this.heightField;
        }
        set {
            this.heightField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
public class SearchMLFlags {
    
    private bool documentPropertiesOnField;
    
    private bool changeNumberToTextOnField;
    
    private bool paragraphStyleNamesOnField;
    
    private bool embeddingsOnField;
    
    private bool xmlDeclarationOffField;
    
    private bool suppressAttachmentsField;
    
    private bool suppressArchiveSubdocsField;
    
    /// <remarks/>
    public bool documentPropertiesOn {
        get {
            return this.documentPropertiesOnField;
        }
        set {
            this.documentPropertiesOnField = value;
        }
    }
    
    /// <remarks/>
    public bool changeNumberToTextOn {
        get {
            return this.changeNumberToTextOnField;
        }
        set {
            this.changeNumberToTextOnField = value;
        }
    }
    
    /// <remarks/>
    public bool paragraphStyleNamesOn {
        get {
            return this.paragraphStyleNamesOnField;
        }
        set {
            this.paragraphStyleNamesOnField = value;
        }
    }
    
    /// <remarks/>
    public bool embeddingsOn {
        get {
            return this.embeddingsOnField;
        }
        set {
            this.embeddingsOnField = value;
        }
    }
    
    /// <remarks/>
    public bool xmlDeclarationOff {
        get {
            return this.xmlDeclarationOffField;
        }
        set {
            this.xmlDeclarationOffField = value;
        }
    }
    
    /// <remarks/>
    public bool suppressAttachments {
        get {
            return this.suppressAttachmentsField;
        }
        set {
            this.suppressAttachmentsField = value;
        }
    }
    
    /// <remarks/>
    public bool suppressArchiveSubdocs {
        get {
            return this.suppressArchiveSubdocsField;
        }
        set {
            this.suppressArchiveSubdocsField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class FontFlags {
    
    private bool suppressSizeField;
    
    private bool suppressColorField;
    
    private bool suppressFaceField;
    
    /// <remarks/>
    public bool suppressSize {
        get {
            return this.suppressSizeField;
        }
        set {
            this.suppressSizeField = value;
        }
    }
    
    /// <remarks/>
    public bool suppressColor {
        get {
            return this.suppressColorField;
        }
        set {
            this.suppressColorField = value;
        }
    }
    
    /// <remarks/>
    public bool suppressFace {
        get {
            return this.suppressFaceField;
        }
        set {
            this.suppressFaceField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
[System.SerializableAttribute()]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
public class AltLink {
    
    private stringData prevField;
    
    private stringData nextField;
    
    /// <remarks/>
    public stringData prev {
        get {
            return this.prevField;
        }
        set {
            this.prevField = value;
        }
    }
    
    /// <remarks/>
    public stringData next {
        get {
            return this.nextField;
        }
        set {
            this.nextField = value;
        }
    }
}

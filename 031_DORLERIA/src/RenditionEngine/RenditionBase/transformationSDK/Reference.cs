#pragma warning disable 1591

namespace DORLERIA.RenditionEngine.RenditionBase.transformationSDK {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    public partial class TransformResponse {
        
        private uint resultField;
        
        private stringData resultMsgField;
        
        private IOSpec[] resultDocsField;
        
        /// <remarks/>
        public uint result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        public stringData resultMsg {
            get {
                return this.resultMsgField;
            }
            set {
                this.resultMsgField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public IOSpec[] resultDocs {
            get {
                return this.resultDocsField;
            }
            set {
                this.resultDocsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    public partial class Option {
        
        private string nameField;
        
        private object valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public object value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    public partial class OptionDummy {
        
        private System.Nullable<FlavorEnum> flavorField;
        
        private bool flavorFieldSpecified;
        
        private System.Nullable<FallbackFormatEnum> fallbackFormatField;
        
        private bool fallbackFormatFieldSpecified;
        
        private System.Nullable<ComplianceEnum> complianceField;
        
        private bool complianceFieldSpecified;
        
        private System.Nullable<CharacterByteOrderEnum> characterByteOrderField;
        
        private bool characterByteOrderFieldSpecified;
        
        private System.Nullable<GraphicSizeMethodEnum> graphicSizeMethodField;
        
        private bool graphicSizeMethodFieldSpecified;
        
        private System.Nullable<GraphicTypeEnum> graphicTypeField;
        
        private bool graphicTypeFieldSpecified;
        
        private System.Nullable<GridAdvanceEnum> gridAdvanceEnumField;
        
        private bool gridAdvanceEnumFieldSpecified;
        
        private System.Nullable<XmlDefinitionMethodEnum> xmlDefinitionMethodField;
        
        private bool xmlDefinitionMethodFieldSpecified;
        
        private Option[] arrayofOptionField;
        
        private CellHeadings cellHeadingsField;
        
        private AltLink altLinkField;
        
        private FontFlags fontFlagsField;
        
        private SearchMLFlags searchMLFlagsField;
        
        private System.Nullable<DatabaseFitToPageEnum> databaseFitToPageField;
        
        private bool databaseFitToPageFieldSpecified;
        
        private defaultFont defaultFontField;
        
        private defaultMargins defaultMarginsField;
        
        private tiffOptions tiffOptionsField;
        
        private System.Nullable<SpreadsheetPageDirectionEnum> spreadsheetPageDirectionField;
        
        private bool spreadsheetPageDirectionFieldSpecified;
        
        private System.Nullable<SpreadsheetFitToPageEnum> spreadsheetFitToPageField;
        
        private bool spreadsheetFitToPageFieldSpecified;
        
        private CharacterAttributes characterAttributesField;
        
        private ParagraphAttributes paragraphAttributesField;
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<FlavorEnum> flavor {
            get {
                return this.flavorField;
            }
            set {
                this.flavorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool flavorSpecified {
            get {
                return this.flavorFieldSpecified;
            }
            set {
                this.flavorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<FallbackFormatEnum> fallbackFormat {
            get {
                return this.fallbackFormatField;
            }
            set {
                this.fallbackFormatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool fallbackFormatSpecified {
            get {
                return this.fallbackFormatFieldSpecified;
            }
            set {
                this.fallbackFormatFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<ComplianceEnum> compliance {
            get {
                return this.complianceField;
            }
            set {
                this.complianceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool complianceSpecified {
            get {
                return this.complianceFieldSpecified;
            }
            set {
                this.complianceFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<CharacterByteOrderEnum> characterByteOrder {
            get {
                return this.characterByteOrderField;
            }
            set {
                this.characterByteOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool characterByteOrderSpecified {
            get {
                return this.characterByteOrderFieldSpecified;
            }
            set {
                this.characterByteOrderFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<GraphicSizeMethodEnum> graphicSizeMethod {
            get {
                return this.graphicSizeMethodField;
            }
            set {
                this.graphicSizeMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool graphicSizeMethodSpecified {
            get {
                return this.graphicSizeMethodFieldSpecified;
            }
            set {
                this.graphicSizeMethodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<GraphicTypeEnum> graphicType {
            get {
                return this.graphicTypeField;
            }
            set {
                this.graphicTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool graphicTypeSpecified {
            get {
                return this.graphicTypeFieldSpecified;
            }
            set {
                this.graphicTypeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<GridAdvanceEnum> gridAdvanceEnum {
            get {
                return this.gridAdvanceEnumField;
            }
            set {
                this.gridAdvanceEnumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool gridAdvanceEnumSpecified {
            get {
                return this.gridAdvanceEnumFieldSpecified;
            }
            set {
                this.gridAdvanceEnumFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<XmlDefinitionMethodEnum> xmlDefinitionMethod {
            get {
                return this.xmlDefinitionMethodField;
            }
            set {
                this.xmlDefinitionMethodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool xmlDefinitionMethodSpecified {
            get {
                return this.xmlDefinitionMethodFieldSpecified;
            }
            set {
                this.xmlDefinitionMethodFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public Option[] arrayofOption {
            get {
                return this.arrayofOptionField;
            }
            set {
                this.arrayofOptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public CellHeadings cellHeadings {
            get {
                return this.cellHeadingsField;
            }
            set {
                this.cellHeadingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public AltLink altLink {
            get {
                return this.altLinkField;
            }
            set {
                this.altLinkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public FontFlags fontFlags {
            get {
                return this.fontFlagsField;
            }
            set {
                this.fontFlagsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public SearchMLFlags searchMLFlags {
            get {
                return this.searchMLFlagsField;
            }
            set {
                this.searchMLFlagsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<DatabaseFitToPageEnum> databaseFitToPage {
            get {
                return this.databaseFitToPageField;
            }
            set {
                this.databaseFitToPageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool databaseFitToPageSpecified {
            get {
                return this.databaseFitToPageFieldSpecified;
            }
            set {
                this.databaseFitToPageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public defaultFont defaultFont {
            get {
                return this.defaultFontField;
            }
            set {
                this.defaultFontField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public defaultMargins defaultMargins {
            get {
                return this.defaultMarginsField;
            }
            set {
                this.defaultMarginsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public tiffOptions tiffOptions {
            get {
                return this.tiffOptionsField;
            }
            set {
                this.tiffOptionsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<SpreadsheetPageDirectionEnum> spreadsheetPageDirection {
            get {
                return this.spreadsheetPageDirectionField;
            }
            set {
                this.spreadsheetPageDirectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool spreadsheetPageDirectionSpecified {
            get {
                return this.spreadsheetPageDirectionFieldSpecified;
            }
            set {
                this.spreadsheetPageDirectionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public System.Nullable<SpreadsheetFitToPageEnum> spreadsheetFitToPage {
            get {
                return this.spreadsheetFitToPageField;
            }
            set {
                this.spreadsheetFitToPageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapIgnoreAttribute()]
        public bool spreadsheetFitToPageSpecified {
            get {
                return this.spreadsheetFitToPageFieldSpecified;
            }
            set {
                this.spreadsheetFitToPageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public CharacterAttributes characterAttributes {
            get {
                return this.characterAttributesField;
            }
            set {
                this.characterAttributesField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.SoapElementAttribute(IsNullable=true)]
        public ParagraphAttributes paragraphAttributes {
            get {
                return this.paragraphAttributesField;
            }
            set {
                this.paragraphAttributesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    public partial class CellHeadings {
        
        private bool spreadsheetAndDatabaseOffField;
        
        private bool wordProcessingOnField;
        
        /// <remarks/>
        public bool spreadsheetAndDatabaseOff {
            get {
                return this.spreadsheetAndDatabaseOffField;
            }
            set {
                this.spreadsheetAndDatabaseOffField = value;
            }
        }
        
        /// <remarks/>
        public bool wordProcessingOn {
            get {
                return this.wordProcessingOnField;
            }
            set {
                this.wordProcessingOnField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TransformCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal TransformCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public uint Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((uint)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public stringData resultMsg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((stringData)(this.results[1]));
            }
        }
        
        /// <remarks/>
        public IOSpec[] resultDocs {
            get {
                this.RaiseExceptionIfNecessary();
                return ((IOSpec[])(this.results[2]));
            }
        }
    }
}
#pragma warning restore 1591

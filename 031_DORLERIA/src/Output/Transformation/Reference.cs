#pragma warning disable 1591

namespace DORLERIA.Output.Transformation {
    using System;
    using System.Web.Services;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum FallbackFormatEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ANSI-7")]
        ANSI7,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ANSI-8")]
        ANSI8,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ASCII-7")]
        ASCII7,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ASCII-8")]
        ASCII8,
        
        /// <remarks/>
        Big5,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("EUC-KR")]
        EUCKR,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("EUC-JP")]
        EUCJP,
        
        /// <remarks/>
        GB2312,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("hebrew-old-code")]
        hebrewoldcode,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-2022-JP")]
        ISO2022JP,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-2")]
        ISO88592,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-6")]
        ISO88596,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-10646-UCS-2")]
        ISO10646UCS2,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("KOI8-R")]
        KOI8R,
        
        /// <remarks/>
        Shift_JIS,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("UTF-8")]
        UTF8,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1250")]
        windows1250,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1251")]
        windows1251,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1255")]
        windows1255,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("x-Mac-roman-7")]
        xMacroman7,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("x-Mac-roman")]
        xMacroman,
        
        /// <remarks/>
        noFallbackFormat,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum GraphicSizeMethodEnum {
        
        /// <remarks/>
        smooth,
        
        /// <remarks/>
        quick,
        
        /// <remarks/>
        smoothGray,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum GraphicTypeEnum {
        
        /// <remarks/>
        bmp,
        
        /// <remarks/>
        gif,
        
        /// <remarks/>
        jpeg,
        
        /// <remarks/>
        noGraphics,
        
        /// <remarks/>
        png,
        
        /// <remarks/>
        wbmp,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum XmlDefinitionMethodEnum {
        
        /// <remarks/>
        dtd,
        
        /// <remarks/>
        noDefinition,
        
        /// <remarks/>
        xsd,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum ComplianceEnum {
        
        /// <remarks/>
        none,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("well-formed")]
        wellformed,
        
        /// <remarks/>
        strictDTD,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum FlavorEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("generic-html")]
        generichtml,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("generic-wireless-html")]
        genericwirelesshtml,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("html2.0")]
        html20,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("html3.0")]
        html30,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("html4.0")]
        html40,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("netscape3.0")]
        netscape30,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("netscape4.0")]
        netscape40,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("internetExplorer3.0")]
        internetExplorer30,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("internetExplorer4.0")]
        internetExplorer40,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("avantGo3.3-palm")]
        avantGo33palm,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("avantGo3.3-palm-noTables")]
        avantGo33palmnoTables,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("avantGo3.3-winCE")]
        avantGo33winCE,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("avantGo3.3-winCE-noTables")]
        avantGo33winCEnoTables,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("webClipping1.1")]
        webClipping11,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("webClipping1.1-noTables")]
        webClipping11noTables,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("chtml2.0")]
        chtml20,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("hdml3.0")]
        hdml30,
        
        /// <remarks/>
        text,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("wml1.1")]
        wml11,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("wml1.1-withTables")]
        wml11withTables,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("wml2.0")]
        wml20,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("xhtml-basic1.0")]
        xhtmlbasic10,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("xhtml-basic1.0-noTables")]
        xhtmlbasic10noTables,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum TiffByteOrderEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("little-endian")]
        littleendian,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("big-endian")]
        bigendian,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum TiffColorSpaceEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("blackWhite-1Bit")]
        blackWhite1Bit,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("palette-8Bit")]
        palette8Bit,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("rgb-24Bit")]
        rgb24Bit,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum TiffCompressionEnum {
        
        /// <remarks/>
        noCompression,
        
        /// <remarks/>
        packbits,
        
        /// <remarks/>
        LZW,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("CCITT-1D")]
        CCITT1D,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("CCITT-Group3-Fax")]
        CCITTGroup3Fax,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("CCITT-Group4-Fax")]
        CCITTGroup4Fax,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum TiffFillOrderEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("fillOrder-1")]
        fillOrder1,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("fillOrder-2")]
        fillOrder2,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum DatabaseFitToPageEnum {
        
        /// <remarks/>
        dbNoScaling,
        
        /// <remarks/>
        dbFitToPage,
        
        /// <remarks/>
        dbFitToWidth,
        
        /// <remarks/>
        dbFitToHeight,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum CharacterSetEnum {
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-1")]
        ISO88591,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-2")]
        ISO88592,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-3")]
        ISO88593,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-4")]
        ISO88594,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-5")]
        ISO88595,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-6")]
        ISO88596,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-7")]
        ISO88597,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-8")]
        ISO88598,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-8859-9")]
        ISO88599,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("x-Mac-roman")]
        xMacroman,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("x-Mac-ce")]
        xMacce,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("x-Mac-Greek")]
        xMacGreek,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("x-Mac-Cyrillic")]
        xMacCyrillic,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("x-Mac-Turkish")]
        xMacTurkish,
        
        /// <remarks/>
        GB2312,
        
        /// <remarks/>
        Big5,
        
        /// <remarks/>
        Shift_JIS,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("KOI8-R")]
        KOI8R,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1250")]
        windows1250,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1251")]
        windows1251,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1252")]
        windows1252,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1253")]
        windows1253,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1254")]
        windows1254,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1255")]
        windows1255,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1256")]
        windows1256,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-1257")]
        windows1257,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("EUC-KR")]
        EUCKR,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("EUC-JP")]
        EUCJP,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-2022-JP")]
        ISO2022JP,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("windows-874")]
        windows874,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("UTF-8")]
        UTF8,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("ISO-10646-UCS-2")]
        ISO10646UCS2,
        
        /// <remarks/>
        [System.Xml.Serialization.SoapEnumAttribute("x-Charset-Unknown")]
        xCharsetUnknown,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum SpreadsheetPageDirectionEnum {
        
        /// <remarks/>
        downThenAcross,
        
        /// <remarks/>
        acrossThenDown,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum SpreadsheetFitToPageEnum {
        
        /// <remarks/>
        ssNoScaling,
        
        /// <remarks/>
        ssFitToPage,
        
        /// <remarks/>
        ssFitToWidth,
        
        /// <remarks/>
        ssFitToHeight,
        
        /// <remarks/>
        ssScaleByPercentage,
        
        /// <remarks/>
        ssFitToPages,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public enum GridAdvanceEnum {
        
        /// <remarks/>
        advanceAcross,
        
        /// <remarks/>
        advanceDown,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    public delegate void TransformCompletedEventHandler(object sender, TransformCompletedEventArgs e);
}

#pragma warning restore 1591

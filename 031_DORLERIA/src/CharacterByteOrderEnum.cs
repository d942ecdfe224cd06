#pragma warning disable 1591

/// <remarks/>
[System.SerializableAttribute()]
[System.Xml.Serialization.SoapTypeAttribute(Namespace="http://www.outsideinsdk.com/transformation_server/transform/1/0/")]
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
public enum CharacterByteOrderEnum {
    
    /// <remarks/>
    [System.Xml.Serialization.SoapEnumAttribute("big-endian")]
    bigendian,
    
    /// <remarks/>
    [System.Xml.Serialization.SoapEnumAttribute("little-endian")]
    littleendian,
    
    /// <remarks/>
    [System.Xml.Serialization.SoapEnumAttribute("template-order")]
    templateorder,
}

#pragma warning restore 1591

namespace FortisBluePrinting.proxyServ {
    
    
    /// <summary>
    /// BarCodeType
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="BarCodeType", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum BarCodeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Unknown = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Code39 = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Interleaved25 = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_EAN13 = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Code128 = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_EAN8 = 16,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_PDF417 = 32,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Codabar = 64,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_UPCE = 128,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Industrial25 = 256,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_IATA25 = 512,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Matrix25 = 1024,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Code93 = 2048,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_PostNet = 4096,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_UCC128 = 8192,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Autodetect = 16383,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Patch = 16384,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BT_Aztec = 32768,
    }
    
    /// <summary>
    /// CaptureSource
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CaptureSource", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public enum CaptureSource : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Scan = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Import = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fax = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImportDataAndDocuments = 4,
    }
    
    /// <summary>
    /// ContinuationOperators
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ContinuationOperators", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public enum ContinuationOperators : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        And = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Or = 2,
    }
    
    /// <summary>
    /// FTOperators
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FTOperators", Namespace="http://schemas.datacontract.org/2004/07/DORLERIA.FortisBlue.DataContracts")]
    public enum FTOperators : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Not = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        And = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Or = 2,
    }
}

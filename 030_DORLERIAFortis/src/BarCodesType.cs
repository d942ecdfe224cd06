namespace DORLERIA.Fortis
{
    /// <summary>
    /// Barcode types by name; the OCR wrapper (022) compares a requested type name with these.
    /// The values are those of the wire copy DORLERIA.FortisBlue.DataContracts.BarCodeType.
    /// </summary>
    public enum BarCodesType
    {
        BT_Autodetect = 0x3fff
    }
}

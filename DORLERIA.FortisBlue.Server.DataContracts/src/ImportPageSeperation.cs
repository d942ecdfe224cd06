using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Numbered from 0 in order, so an unset value means Single.
    /// </summary>
    public enum ImportPageSeperation
    {
        Single,
        PageCount,
        BlankPage,
        BarcodeSeperation,
        None,
        ASCIIControlCode,
        Barcode,
        Bates,
        File,
        MetadataFile,
        MultiPageTIFF,
        One
    }
}

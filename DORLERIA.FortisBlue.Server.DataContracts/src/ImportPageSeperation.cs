using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum ImportPageSeperation
    {
        Single,
        PageCount,
        BlankPage,
        BarcodeSeperation,
        None
    }
}

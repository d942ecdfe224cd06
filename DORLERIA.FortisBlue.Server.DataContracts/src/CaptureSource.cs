using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    public enum CaptureSource
    {
        /// <summary>
        /// Members have no explicit values and number from zero, so reordering them changes the
        /// stored numbers.
        /// </summary>
        Files,
        Documents,
        Data,
        Distributor,
        BatchImport,
        DragAndDropDataCapture,
        FortisBlueImport,
        MergeOutput,
        MANUAL,
        TEXT
    }
}

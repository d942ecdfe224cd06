using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// The Deskew and Despeckle flags and the request objects are set independently; nothing here
    /// keeps a flag and its request in step.
    /// </summary>
    [Serializable]
    public class ImageEnhancementSettings
    {
        public bool Deskew { get; set; }
        public bool Despeckle { get; set; }
        public ImageDeskewRequest DeskewRequest { get; set; }
        public ImageSpeckRemovalRequest SpeckRemovalRequest { get; set; }
        public ImageMarginRegistrationRequest MarginRegistrationRequest { get; set; }
        public ImageDotShadeRemovalRequest DotShadeRemovalRequest { get; set; }
        public ImageCharacterEnhanceRequest ImageCharacterEnhanceRequest { get; set; }
    }

    /// <summary>
    /// The clean-up steps of the default image enhancement settings (FTBImageEnhancementSettings);
    /// a step whose request is null is skipped.
    /// </summary>
    [Serializable]
    public class ImageDeskewRequest
    {
        /// <summary>
        /// Angle, precision and scan percentage are plain ints and are not range-checked here.
        /// </summary>
        public int MaximumCorrectionAngle { get; set; }
        public int Precision { get; set; }
        public bool CropResult { get; set; }
        public ColorSpecification FillColor { get; set; }
        public int ScanPercentage { get; set; }
    }

    /// <summary>
    /// The channels are plain ints, and nothing here limits them to 0–255.
    /// </summary>
    [Serializable]
    public class ColorSpecification
    {
        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
    }

    [Serializable]
    public class ImageSpeckRemovalRequest
    {
        public int MedianFilterSize { get; set; }
    }

    [Serializable]
    public class ImageMarginRegistrationRequest
    {
        public int TopMarginOffset { get; set; }
        public int LeftMarginOffset { get; set; }
        public int HorizontalScanPercent { get; set; }
        public int VerticalScanPercent { get; set; }
    }

    [Serializable]
    public class ImageDotShadeRemovalRequest
    {
        /// <summary>
        /// These values are passed on as given; no meaning or range is attached to them here.
        /// </summary>
        public int ParameterOne { get; set; }
        public int ParameterTwo { get; set; }
    }

    [Serializable]
    public class ImageCharacterEnhanceRequest
    {
        public int SharpenIntensity { get; set; }
        public int SharpenMatrixSize { get; set; }
    }
}

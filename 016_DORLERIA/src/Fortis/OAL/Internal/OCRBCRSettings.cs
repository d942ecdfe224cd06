/*
 * Reads the default OCR settings and image-enhancement settings from single rows of a typed
 * dataset and maps them into server data-contract objects. Both getters fetch their row through
 * the inherited GetRow and read the columns by position. In those columns, integer flags equal to
 * 1 turn a feature on. The internal constructor creates a fresh typed dataset and chains to a
 * private constructor, which passes that dataset to the base class, keeps it in a field and sets
 * UseSystemDatabase. ObjectID is assigned last.
 */
namespace DORLERIA.Fortis.OAL.Internal
{
    using System;
    using System.Data;
    using DORLERIA.FortisBlue.Server.DataContracts;
    using ObjectAccessLayer;

    public class OCRBCRSettings : ObjectBase
    {
        /// <summary>
        /// The same dataset instance given to the base class, so the getters and ObjectBase work on
        /// one set of tables.
        /// </summary>
        private OCRBCRSettingsDS _objTypedDS;

        /// <summary>
        /// The private constructor runs first, so the dataset and UseSystemDatabase are in place
        /// before ObjectID is set.
        /// </summary>
        internal OCRBCRSettings(Database objDatabase, Guid guidID)
            : this(objDatabase, new OCRBCRSettingsDS())
        {
            // Derived from ObjectBase.
            this.ObjectID = guidID;
        }

        private OCRBCRSettings(Database objDatabase, OCRBCRSettingsDS objOCRBCRSettingsDS)
            : base(objDatabase, objOCRBCRSettingsDS)
        {
            // Set in the private constructor so that every instance built through either
            // constructor carries this inherited flag.
            this.UseSystemDatabase = true;
            this._objTypedDS = objOCRBCRSettingsDS;
        }

        public OCRSettings GetDefaultOCRSettings()
        {
            // Columns are read by index, so the column order of FTBOCRSettings must match these
            // positions.
            object[] row = this.GetRow(this._objTypedDS.FTBOCRSettings, null);
            OCRSettings settings = new OCRSettings();

            // The (int) cast is an unboxing, so column 0 must hold a boxed Int32. A long, a short
            // or DBNull throws InvalidCastException.
            if ((int) row[0] == 1)
            {
                // The Guid(string) constructor throws FormatException if the column's text is not
                // a valid GUID.
                settings.IsUsingIndexTemplate = true;
                // The template id is parsed from column 1; column 2 holds the full-page flag read
                // below.
                settings.TemplateID = new Guid(row[1].ToString());
            }
            else
            {
                settings.IsUsingIndexTemplate = false;
                // Any flag value other than 1, such as 0 or 2, leaves no template, and Guid.Empty
                // marks that.
                settings.TemplateID = Guid.Empty;
            }

            // The same exact-1 rule applies here, so a stored 2 disables full-page OCR.
            if ((int) row[2] == 1)
            {
                settings.IsFullPageOCREnabled = true;
            }
            else
            {
                settings.IsFullPageOCREnabled = false;
            }

            return settings;
        }

        /// <summary>
        /// Retrieve the default ImageEnhancementSetings from the database
        /// </summary>
        public ImageEnhancementSettings GetDefaultImageEnhancementSettings()
        {
            // Each request stays null unless its enable column equals 1. A null request in the
            // returned settings is how a disabled step is expressed.
            ImageDeskewRequest deskew = null;
            ImageSpeckRemovalRequest speckRequest = null;
            ImageMarginRegistrationRequest marginRequest = null;
            ImageDotShadeRemovalRequest dotShadeRemovalRequest = null;
            ImageCharacterEnhanceRequest characterEnhanceRequest = null;

            // Grab the image enhancement settings data row from the DataSet
            object[] row = this.GetRow(this._objTypedDS.FTBImageEnhancementSettings, null);
            // With no row, all five requests remain null, and settings with every step unset are
            // still returned.
            if (row != null)
            {
                // Column 0 - IsDeskewEnabled
                if ((int)row[0] == 1)
                {
                    // Column 1 - MaximumCorrectionAngle
                    // Column 2 - Precision
                    // Column 3 - CropResult
                    // Column 4 - FillColorRed
                    // Column 5 - FillColorBlue
                    // Column 6 - FillColorGreen
                    // Column 7 - ScanPercent
                    deskew = new ImageDeskewRequest();
                    // As above, each value column must hold a boxed Int32 for these unboxing casts
                    // to succeed.
                    deskew.MaximumCorrectionAngle = (int)row[1];
                    deskew.Precision = (int)row[2];

                    // Only 1 means crop; any other value leaves the result uncropped.
                    if ((int)row[3] == 1)
                    {
                        deskew.CropResult = true;
                    }
                    else
                    {
                        deskew.CropResult = false;
                    }

                    ColorSpecification fillColor = new ColorSpecification();
                    fillColor.Red = (int)row[4];
                    fillColor.Blue = (int)row[5];
                    fillColor.Green = (int)row[6];
                    deskew.FillColor = fillColor;
                    // Column 7 feeds the property named ScanPercentage.
                    deskew.ScanPercentage = (int)row[7];
                }
                // Column 8 - IsSpeckRemovalEnabled
                if ((int)row[8] == 1)
                {
                    // Column 9 - MedianFilterSize
                    speckRequest = new ImageSpeckRemovalRequest();
                    // Only column 9 is read for speck removal; columns 10 to 20 belong to the
                    // steps that follow.
                    speckRequest.MedianFilterSize = (int)row[9];
                }
                // Column 10 - IsMarginRegistrationEnabled
                if ((int)row[10] == 1)
                {
                    // Column 11 - TopMarginOffset
                    // Column 12 - LeftMarginOffset
                    // Column 13 - HorizontalScanPercent
                    // Column 14 - VerticalScanPercent
                    marginRequest = new ImageMarginRegistrationRequest();
                    marginRequest.TopMarginOffset = (int)row[11];
                    marginRequest.LeftMarginOffset = (int)row[12];
                    marginRequest.HorizontalScanPercent = (int)row[13];
                    marginRequest.VerticalScanPercent = (int)row[14];
                }
                // Column 15 - IsDotShadeEnabled
                if ((int)row[15] == 1)
                {
                    // Column 16 - ParameterOne
                    // Column 17 - ParameterTwo
                    dotShadeRemovalRequest = new ImageDotShadeRemovalRequest();
                    dotShadeRemovalRequest.ParameterOne = (int)row[16];
                    dotShadeRemovalRequest.ParameterTwo = (int)row[17];
                }
                // Column 18 - IsCharacterEnhanceEnabled
                if ((int)row[18] == 1)
                {
                    // Column 19 - SharpenIntensity
                    // Column 20 - SharpenMatrixSize
                    characterEnhanceRequest = new ImageCharacterEnhanceRequest();
                    characterEnhanceRequest.SharpenIntensity = (int)row[19];
                    characterEnhanceRequest.SharpenMatrixSize = (int)row[20];
                }
            }

            // The settings object is built whether or not a row was found, so callers receive a
            // non-null result.
            ImageEnhancementSettings settings = new ImageEnhancementSettings();
            settings.DeskewRequest = deskew;
            settings.DotShadeRemovalRequest = dotShadeRemovalRequest;
            settings.ImageCharacterEnhanceRequest = characterEnhanceRequest;
            settings.MarginRegistrationRequest = marginRequest;
            settings.SpeckRemovalRequest = speckRequest;
            return settings;
        }
    }
}

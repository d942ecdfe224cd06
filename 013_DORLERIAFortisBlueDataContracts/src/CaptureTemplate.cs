/*
 * Client-side data contracts that describe a capture template as a three-level tree. A
 * CaptureTemplate holds an array of PageTemplate objects, and each PageTemplate holds an array of
 * Zone objects. Each class has a parameterless constructor and a constructor that copies from the
 * matching type in Server.DataContracts. The CaptureTemplate copy constructor builds each
 * PageTemplate through its own copy constructor, which in turn builds each Zone, so one call
 * converts the whole tree. Data contract serialization writes only the [DataMember] properties;
 * the backing fields hold the state and the properties add no logic of their own.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;


namespace DORLERIA.FortisBlue.DataContracts
{
    /// <summary>	
    /// DORLERIA.FortisBlue.Web.Services.CaptureTemplate - This class provides the methods for describing the capture template module, including any zones that have been defined by the user
    /// </summary>
    [DataContract(Name="CaptureTemplate")]
    [Serializable]
    public class CaptureTemplate
    {
        Guid templateID;
        /// <summary>
        /// Pages in order; the copy constructor keeps the source's enumeration order, so index i
        /// holds a copy of the i-th source page.
        /// </summary>
        PageTemplate[] pageTemplates;
        Guid typeID;
        string displayName;
        string description;
        

        /// <summary>
        /// Constructor
        /// </summary>
        public CaptureTemplate()
        {}

        /// <summary>
        /// Converts a server-side template into this contract. The source's PageTemplates must be
        /// non-null, because its Length is read and it is enumerated; an empty source array gives
        /// an empty, non-null array here. Example: a source with three pages gives a three-slot
        /// array filled at indexes 0, 1 and 2, each slot a new PageTemplate copied from the
        /// matching source page.
        /// </summary>
        public CaptureTemplate(DORLERIA.FortisBlue.Server.DataContracts.CaptureTemplate temp)
        {
            this.templateID = temp.TemplateID;
            this.typeID = temp.TypeID;
            this.displayName = temp.DisplayName;
            this.description = temp.Description;
            // Sized to the source length up front, so the loop below fills every slot exactly once
            // with no resizing.
            this.pageTemplates = new PageTemplate[temp.PageTemplates.Length];

            // foreach supplies no index, so i is counted by hand as the next free slot and ends
            // equal to the array length.
            int i = 0;
            PageTemplate p;
            foreach(DORLERIA.FortisBlue.Server.DataContracts.PageTemplate pageT in temp.PageTemplates)
            {
                p = new PageTemplate(pageT);
                this.pageTemplates[i] = p;
                i++;
            }
        }
        #region Properties ########################################################################
        /// <summary>
        /// Like every [DataMember] in these classes, it has no Name or Order, so the element name
        /// is the property name and the serializer writes members in alphabetical order.
        /// </summary>
        [DataMember]
        public Guid TemplateID
        {
            get
            {
                return templateID;
            }
            set
            {
                templateID = value;
            }
        }

        /// <summary>
        /// Gets and sets the array reference itself, so a caller that changes an element changes
        /// this template's page.
        /// </summary>
        [DataMember]
        public PageTemplate[] PageTemplates
        {
            get
            {
                return pageTemplates;
            }
            set
            {
                pageTemplates = value;
            }
        }

        [DataMember]
        public Guid TypeID
        {
            get
            {
                return typeID;
            }
            set
            {
                typeID = value;
            }
        }

        [DataMember]
        public string DisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        [DataMember]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        
        #endregion Properties #####################################################################

        #region Methods ###########################################################################
        #endregion Methods ##########################################################################

    }


    /// <summary>
    /// PageTemplate here
    /// </summary>
    [DataContract(Name="PageTemplate")]
	public class PageTemplate
	{
        Zone[] zones;
        int pageNumber;
        
        /// <summary>
        /// Leaves zones null and pageNumber 0.
        /// </summary>
        public PageTemplate()
        {
        }


        /// <summary>
        /// Mirrors the CaptureTemplate conversion one level down. The source Zones array must be
        /// non-null, and each source zone is wrapped in a new Zone at the same index.
        /// </summary>
        public PageTemplate(DORLERIA.FortisBlue.Server.DataContracts.PageTemplate ptemp)
        {
            this.pageNumber = ptemp.PageNumber;
            this.zones = new Zone[ptemp.Zones.Length];

            int i = 0;
            Zone z;
            foreach(DORLERIA.FortisBlue.Server.DataContracts.Zone zone in ptemp.Zones)
            {
                z = new Zone(zone);
                this.zones[i] = z;
                i++;
            }
        }
		#region Properties ########################################################################
        [DataMember]
        public Zone[] Zones
        {
            get
            {
                return zones;
            }
            set
            {
                zones = value;
            }
        }

        /// <summary>
        /// Kept as given; nothing here checks it against the page's position in the CaptureTemplate
        /// array.
        /// </summary>
        [DataMember]
        public int PageNumber
        {
            get
            {
                return pageNumber;
            }
            set
            {
                pageNumber = value;
            }
        }

        #endregion Properties #####################################################################

        #region Methods ###########################################################################
        #endregion Methods ##########################################################################

	}


    /// <summary>
    /// Zone here
    /// </summary>
    [DataContract(Name="Zone")]
	public class Zone
	{
        /// <summary>
        /// Zone geometry; the parameterless constructor sets all four values to 0.
        /// </summary>
        int xPos;
        int yPos;
        int width;
        int height;
        /// <summary>
        /// Kept as given; nothing here checks it for uniqueness among the zones on a page.
        /// </summary>
        int sequenceNumber;
        /// <summary>
        /// The parameterless constructor does not assign this, so it keeps its default value; the
        /// copy constructor takes it from the source.
        /// </summary>
        Guid fieldId;

        /// <summary>
        /// Plain ints with no range check; any value passes through unchanged.
        /// </summary>
        int intZoneType;
        int intTextType;
        /// <summary>
        /// Character-class flags; the parameterless constructor turns every one of them on.
        /// </summary>
        bool blnUpperCase;
        bool blnPunctuation;
        bool blnLowerCase;
        bool blnMiscellaneous;
        bool blnZoomToZone;
        bool blnAppendData;
        bool blnDigits;
        int intBarCodeType;
        int intReadInDir;
        int intHWStyle;
        
        
        
        /// <summary>
        /// These defaults apply only to Zones built in code. DataContractSerializer creates
        /// instances without running constructors, so a deserialized Zone whose message lacks a
        /// member gets that type's zero value instead. For example, a message without BarCodeType
        /// gives 0, not 700, and one without UpperCase gives false.
        /// </summary>
        public Zone()
        {
            this.intZoneType = 1;
            this.intTextType = 1;
            this.intReadInDir = 1;
            this.intBarCodeType = 700;
            this.blnZoomToZone = true;
            this.blnUpperCase = true;
            this.blnLowerCase = true;
            this.blnDigits = true; 
            this.blnPunctuation = true;            
            this.blnMiscellaneous = true;
            this.blnAppendData = true;
            this.intHWStyle = 0;
            this.xPos = 0;
            this.yPos = 0;
            this.width = 0;
            this.height = 0;
            this.sequenceNumber = 0;
        }

        /// <summary>
        /// Copies every field, FieldID included, straight from the server zone. It does not chain
        /// to the parameterless constructor, so none of those defaults take part.
        /// </summary>
        public Zone(DORLERIA.FortisBlue.Server.DataContracts.Zone zone)
        {
            this.intZoneType = zone.ZoneType;
            this.intTextType = zone.TextType;
            this.intReadInDir = zone.ReadInDir;
            this.intBarCodeType = zone.BarCodeType;
            this.blnZoomToZone = zone.ZoomToZone;
            this.blnUpperCase = zone.UpperCase;
            this.blnLowerCase= zone.LowerCase;
            this.blnDigits = zone.Digits;
            this.blnPunctuation = zone.Punctuation;
            this.blnMiscellaneous = zone.Miscellaneous;
            this.blnAppendData = zone.AppendData;
            this.intHWStyle = zone.HandWritingStyle;
            this.xPos = zone.XPos;
            this.yPos = zone.YPos;
            this.width = zone.Width;
            this.height = zone.Height;
            this.sequenceNumber = zone.SequenceNumber;
            this.fieldId = zone.FieldID;
        }

        #region Properties ########################################################################
        [DataMember]
        public int SequenceNumber
        {
            get
            {
                return sequenceNumber;
            }
            set
            {
                sequenceNumber = value;
            }
        }

        [DataMember]
        public int XPos
        {
            get
            {
                return xPos;
            }
            set
            {
                xPos = value;
            }
        }

        [DataMember]
        public int YPos
        {
            get
            {
                return yPos;
            }
            set
            {
                yPos = value;
            }
        }

        [DataMember]
        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        [DataMember]
        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        [DataMember]
        public int ZoneType
        {
            get
            {
                return intZoneType;
            }
            set
            {
                intZoneType = value;
            }
        }

        [DataMember]
        public int TextType
        {
            get
            {
                return intTextType;
            }
            set
            {
                intTextType = value;
            }
        }

        [DataMember]
        public int ReadInDir
        {
            get
            {
                return intReadInDir;
            }
            set
            {
                intReadInDir = value;
            }
        }

        [DataMember]
        public int BarCodeType
        {
            get
            {
                return intBarCodeType;
            }
            set
            {
                intBarCodeType = value;
            }
        }
        [DataMember]
        public Guid FieldID
        {
            get
            {
                return fieldId;
            }
            set
            {
                fieldId = value;
            }
        }

        [DataMember]
        public bool ZoomToZone
        {
            get
            {
                return blnZoomToZone;
            }
            set
            {
                blnZoomToZone = value;
            }
        }

        [DataMember]
        public bool UpperCase
        {
            get
            {
                return blnUpperCase;
            }
            set
            {
                blnUpperCase = value;
            }
        }

        [DataMember]
        public bool LowerCase
        {
            get
            {
                return blnLowerCase;
            }
            set
            {
                blnLowerCase = value;
            }
        }

        [DataMember]
        public bool Digits
        {
            get
            {
                return blnDigits;
            }
            set
            {
                blnDigits = value;
            }
        }

        [DataMember]
        public bool Punctuation
        {
            get
            {
                return blnPunctuation;
            }
            set
            {
                blnPunctuation = value;
            }
        }

        [DataMember]
        public bool Miscellaneous
        {
            get
            {
                return blnMiscellaneous;
            }
            set
            {
                blnMiscellaneous = value;
            }
        }

        [DataMember]
        public bool AppendData
        {
            get
            {
                return blnAppendData;
            }
            set
            {
                blnAppendData = value;
            }
        }

        /// <summary>
        /// Exposes intHWStyle under a different name; the serialized element is named
        /// HandWritingStyle.
        /// </summary>
        [DataMember]
        public int HandWritingStyle
        {
            get
            {
                return intHWStyle;
            }
            set
            {
                intHWStyle = value;
            }
        }

        #endregion Properties #####################################################################

        #region Methods ###########################################################################
        #endregion Methods ##########################################################################

	}
}

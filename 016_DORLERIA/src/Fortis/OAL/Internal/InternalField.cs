/*
 * Copies one field definition from the data contract into a flat internal record tagged with the
 * owning type's id. The format and picklist ids become strings and the input format is left null.
 * Counter, access-control and nested-picklist settings start at fixed defaults instead of coming
 * from the definition.
 */
using System;
using DORLERIA.FortisBlue.Server.DataContracts;

namespace DORLERIA.Fortis.OAL.Internal
{
    internal class InternalField
    {
        // Field identification attributes
        public Guid fieldID;
        public Guid ddFieldID;

        // Fiels presentation attributes
        public string fieldName;
        public string dataType;
        public string inputSource;
        public string inputFormat;
        public string outputFormat;
        public string pickList;
        /// <summary>
        /// The initializer gives Guid.Empty, but the constructor always overwrites it from the
        /// definition.
        /// </summary>
        public Guid transferSourceFieldID = Guid.Empty;

        // Field dataform attributes
        public int startingValue;
        public int incrementValue;
        public bool useMinMax;
        public int minSize;
        public int maxSize;
        public DateTime minDate;
        public DateTime maxDate;
        public double minReal;
        public double maxReal;

        // Field indexing attributes
        public bool isQuickFind;
        public bool isUnique;
        public bool isRequired;
        public bool isRelated;
        public bool isAccessControl;
        public bool picklistID_IsNested;

        // ParentTypeID (type containing the field as a primary key)
        public Guid parentTypeID;

        // Array of SecurityPolicy for specific Database's for fields that are searchable
        public DBSecurityPolicy[] secPolicy;

        //allowed to override the search attribute of a type
        public bool attributesOverridden;

        public InternalField(Guid typeID, FieldDefinition field)
        {
            fieldID = field.ID;
            ddFieldID = field.DDID;
            fieldName = field.Name;
            dataType = field.DataType;
            inputSource = field.InputSource;
            inputFormat = null;
            // FormatID and PicklistID are kept through ToString, so code reading these fields
            // compares strings, not ids.
            outputFormat = field.FormatID.ToString();
            pickList = field.PicklistID.ToString();
            useMinMax = field.UseMinMax;
            minSize = field.MinSize;
            maxSize = field.MaxSize;
            minDate = field.MinDate;
            maxDate = field.MaxDate;
            minReal = field.MinReal;
            maxReal = field.MaxReal;
            isQuickFind = field.QuickFind;
            isUnique = field.Unique;
            isRequired = field.Required;
            // The type id passed in, not anything in the definition, becomes parentTypeID;
            // InternalFieldGroup passes its own typeID here.
            parentTypeID = typeID;
            // Assigning the array shares the definition's array reference with this record.
            secPolicy = field.DatabaseSecurityPolicies;
            transferSourceFieldID = field.TransferSourceFieldID;
            attributesOverridden = field.AttributesOverridden;

            // Defaults
            startingValue = 0;
            // These settings have no counterpart read from the definition, so they start at zero
            // or false.
            incrementValue = 0;
            isAccessControl = false;
            picklistID_IsNested = false;

        }
    }
}

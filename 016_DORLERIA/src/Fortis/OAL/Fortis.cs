using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace DORLERIA.Fortis.OAL
{
    namespace Internal
    {
        /// <summary>Settable field attributes.</summary>
        public enum FldAttributes
        {
            /// <summary>Field has no attributes set.</summary>
            None = 0,
            /// <summary>Field is a QuickFind field.</summary>
            QuickFind = 1,
            /// <summary>Field must contain a unique value.</summary>
            Unique = 2,
            /// <summary>Field must contain a value.</summary>
            Required = 4,
            /// <summary>Field can be accessed.</summary>
            Access = 8,
            /// <summary>Field is not in use.</summary>
            NotInUse = 16,
            /// <summary>Field value is the ID of a picklist that is nested</summary>
            PicklistIsNested = 32,
            /// <summary>Field value should be related to other documents with the same field value.</summary>
            Related = 64
        }
        /// <summary>Settable folder attributes.</summary>
        public enum FldrAttributes
        {
            /// <summary>The folder is a project folder.</summary>
            ProjectFolder = 1,
            /// <summary>The folder is closed.</summary>
            FolderClose = 2,
            /// <summary>The folder inherits its access control from its parent folder.</summary>
            InheritACL = 4,
            /// <summary>The folder can be used for transfer data.</summary>
            TransferData = 8,
            /// <summary>The folder has the folder legal hold.</summary>
            LegalHold = 16,
            /// <summary>The folder is the default inbox folder assigned to new users or user groups.</summary>
            DefaultInboxFolder = 32, 
            /// <summary>The folder is an Inbox folder assigned to specific users or user groups.</summary>
            SpecificInboxFolder = 64
        }
        /// <summary>
        /// Chooses how a lookup joins external data: on every lookup ID field in a record, or on
        /// one named field only. The values are separate choices, not bit flags. UseAllMappedFields
        /// is 0, so it is what an unset field or default(InternalDatabaseLookupOptions) holds.
        /// Renumbering these members would silently change that default and any stored numeric
        /// values. The type is internal, unlike the public enums beside it, so code outside this
        /// assembly cannot name it.
        /// </summary>
        internal enum InternalDatabaseLookupOptions
        {
            /// <summary>Will join using all lookup ID fields within a record.</summary>
            UseAllMappedFields = 0,
            /// <summary>Only joins using a specified lookup ID field.</summary>
            UseSpecifiedMappedField = 1
        }
        /// <summary>Logical operators for Boolean operations.</summary>
        public enum Logical
        {
            /// <summary>The logical AND operator for queries.</summary>
            And,
            /// <summary>The logical OR operator for queries.</summary>
            Or
        }
        /// <summary>Value comparison operators.</summary>
        public enum Operators
        {
            /// <summary>Value is greater than the filter value.</summary>
            GreaterThan,
            /// <summary>Value is less than the filter value.</summary>
            LessThan,
            /// <summary>Value is greater than or equal to the filter value.</summary>
            GreaterThanEqual,
            /// <summary>Value is less than or equal to the filter value.</summary>
            LessThanEqual,
            /// <summary>Value is equal to the filter value.</summary>
            Equal,
            /// <summary>Value contains the filter value.</summary>
            Like
        }
        /// <summary>The user account types.</summary>
        public enum UserType
        {
            /// <summary>An individual user account.</summary>
            User,
            /// <summary>A user group account.</summary>
            Group,
            /// <summary>A system account.</summary>
            System,
            /// <summary>A deleted user account.</summary>
            DeletedUser,
            /// <summary>A deleted user group account.</summary>
            DeletedGroup, 
            /// <summary>A Fortis-created user group account.</summary>
            FortisGroup
        }
        /// <summary>The object types.</summary>
        public enum DORLERIAObjectType
        {
            /// <summary>No object: a path name that is not registered.</summary>
            None = 0,
            /// <summary>An unused object type.</summary>
            Type = 1,
            /// <summary>A data type object.</summary>
            Field,
            /// <summary>A Drawer object.</summary>
            Folder,
            /// <summary>A query object.</summary>
            Query,
            /// <summary>A document object.</summary>
            Document,
            /// <summary>An annotation object.</summary>
            Annotation,
            /// <summary>A global variable object.</summary>
            GlobalVariable,
            /// <summary>An external data source object.</summary>
            ExternalDataSource,
            /// <summary>A specific user's My Projects document object.</summary>
            Inbox = 9
        }
    }
}

/*
 * Data shapes for pick lists and nested pick lists. A plain list is a PickListField definition
 * with its PickListItem values, paired in PickListDetail. A nested list is a NestedPickListField
 * with NestedPickListItem rows, each linking an item of a parent list to an item of a child list,
 * paired in NestedPickListDetail. NestedPLComposite gathers a nested list with the plain lists
 * around it, and NestedPickListItemDetail names the lists a nested list relates, each by relation
 * ID.
 */
using System;

namespace DORLERIA.FortisBlue.Server.DataContracts
{
    /// <summary>
    /// Same two-part shape as PickListDetail, but its items are links between lists rather than
    /// values; both properties stay null after the parameterless constructor.
    /// </summary>
    [Serializable]
    public class NestedPickListDetail
    {
        public NestedPickListDetail()
        {
        }

        /// <summary>
        /// Stores the references as given without checks, so later changes to the caller's items
        /// array show through _objPLItem.
        /// </summary>
        public NestedPickListDetail(NestedPickListField field, NestedPickListItem[] items)
        {
            _objPLField = field;
            _objPLItem = items;
        }

        public NestedPickListField _objPLField { get; set; }
        public NestedPickListItem[] _objPLItem { get; set; }
    }

    [Serializable]
    public class NestedPLComposite
    {
        public NestedPLComposite()
        {
        }

        /// <summary>
        /// The lists that can still be nested, the nested list itself and the lists already in it.
        /// </summary>
        public NestedPLComposite(PickListDetail[] available, NestedPickListDetail nestedDetail, PickListDetail[] selected)
        {
            _objPLDetail = available;
            _objNestedPLDetail = nestedDetail;
            _objPLSelectedDetail = selected;
        }

        /// <summary>
        /// No constructor sets this, so it stays null unless a caller assigns it afterwards.
        /// </summary>
        public Guid[] _guidNestedAssociationIDs { get; set; }
        public NestedPickListDetail _objNestedPLDetail { get; set; }
        public PickListDetail[] _objPLDetail { get; set; }
        public PickListDetail[] _objPLSelectedDetail { get; set; }
    }

    /// <summary>
    /// There is no parameterless constructor, so every instance is built with a definition and its
    /// items.
    /// </summary>
    [Serializable]
    public class PickListDetail
    {
        public PickListDetail(PickListField field, PickListItem[] items)
        {
            _objPLField = field;
            _objPLItem = items;
        }

        public PickListField _objPLField { get; set; }
        public PickListItem[] _objPLItem { get; set; }
    }

    /// <summary>
    /// Unlike PickListField it keeps the row version as a Rowver and its dates as strings, so
    /// values moving between the two types need converting.
    /// </summary>
    [Serializable]
    public class NestedPickListField
    {
        public NestedPickListField()
        {
        }

        public NestedPickListField(Guid nestedPickListID, string nestedPicklistName, DORLERIA.Fortis.Rowver timestamp, string description, string dateCreated, string dateModified)
        {
            guidNestedPickListID = nestedPickListID;
            strNestedPicklistName = nestedPicklistName;
            Timestamp = timestamp;
            strDescription = description;
            strDateCreated = dateCreated;
            strDateModified = dateModified;
        }

        public Guid guidNestedPickListID { get; set; }
        public string strNestedPicklistName { get; set; }
        public DORLERIA.Fortis.Rowver Timestamp { get; set; }
        public string strDescription { get; set; }
        public string strDateCreated { get; set; }
        public string strDateModified { get; set; }
    }

    /// <summary>
    /// Each item carries a description and up to five aliases; an alias holds whatever string the
    /// caller passed, null included.
    /// </summary>
    [Serializable]
    public class PickListItem
    {
        /// <summary>
        /// Takes an FTBPicklistItem row in column order.
        /// </summary>
        public PickListItem(Guid id, Guid picklistID, string itemDescription, string alias1, string alias2, string alias3, string alias4, string alias5, int order)
        {
            ID = id;
            PicklistID = picklistID;
            ItemDescription = itemDescription;
            Alias1 = alias1;
            Alias2 = alias2;
            Alias3 = alias3;
            Alias4 = alias4;
            Alias5 = alias5;
            Order = order;
        }

        public Guid ID { get; set; }
        public Guid PicklistID { get; set; }
        public string ItemDescription { get; set; }
        public string Alias1 { get; set; }
        public string Alias2 { get; set; }
        public string Alias3 { get; set; }
        public string Alias4 { get; set; }
        public string Alias5 { get; set; }
        public int Order { get; set; }
    }

    /// <summary>
    /// The pick lists that belong to one nested list, each named with the relation ID that joins
    /// it.
    /// </summary>
    [Serializable]
    public class NestedPickListItemDetail
    {
        public Guid nestedPickListID { get; set; }
        public string nestedPickListName { get; set; }
        public PickListItemDetail[] pickListItems { get; set; }
    }

    /// <summary>
    /// One pick list inside a nested list: nestRelationID names the relation, pickListID and
    /// pickListName the list.
    /// </summary>
    [Serializable]
    public class PickListItemDetail
    {
        public Guid nestRelationID { get; set; }
        public Guid pickListID { get; set; }
        public string pickListName { get; set; }
    }

    [Serializable]
    public class PickListField
    {
        /// <summary>
        /// Takes fifteen values by position; six strings sit side by side (valueField, then
        /// alias1Field to alias5Field), so two swapped arguments still compile.
        /// </summary>
        public PickListField(Guid picklistID, string name, int picklistType, Guid queryID, string valueField, string alias1Field, string alias2Field, string alias3Field, string alias4Field, string alias5Field, byte[] timeStamp, string description, DateTime dateCreated, DateTime dateModified, Guid databaseID)
        {
            guidPickListID = picklistID;
            Name = name;
            PicklistType = picklistType;
            QueryID = queryID;
            ValueField = valueField;
            Alias1Field = alias1Field;
            Alias2Field = alias2Field;
            Alias3Field = alias3Field;
            Alias4Field = alias4Field;
            Alias5Field = alias5Field;
            TimeStamp = timeStamp;
            Description = description;
            DateCreated = dateCreated;
            DateModified = dateModified;
            DatabaseID = databaseID;
        }

        public Guid guidPickListID { get; set; }
        public string Name { get; set; }
        public int PicklistType { get; set; }
        public Guid QueryID { get; set; }
        public string ValueField { get; set; }
        public string Alias1Field { get; set; }
        public string Alias2Field { get; set; }
        public string Alias3Field { get; set; }
        public string Alias4Field { get; set; }
        public string Alias5Field { get; set; }
        public byte[] TimeStamp { get; set; }
        public string Description { get; set; }
        public DateTime DateCreated { get; set; }
        public DateTime DateModified { get; set; }
        public Guid DatabaseID { get; set; }
    }

    /// <summary>
    /// One link of a nested list: item guidParentItemID of list guidParentPLID leads to item
    /// guidChildItemID of list guidChildPLID, and intOrder gives its position.
    /// </summary>
    [Serializable]
    public class NestedPickListItem
    {
        /// <summary>
        /// Parameters run parent list, child list, parent item, child item, while the properties
        /// declare the child item first; callers must follow the parameter order, since all six IDs
        /// are Guids and a swap still compiles.
        /// </summary>
        public NestedPickListItem(Guid nestedPLItemID, Guid nestedPickListID, Guid parentPLID, Guid childPLID, Guid parentItemID, Guid childItemID, int order)
        {
            guidNestedPLItemID = nestedPLItemID;
            guidNestedPickListID = nestedPickListID;
            guidParentPLID = parentPLID;
            guidChildPLID = childPLID;
            guidChildItemID = childItemID;
            guidParentItemID = parentItemID;
            intOrder = order;
        }

        public Guid guidNestedPLItemID { get; set; }
        public Guid guidNestedPickListID { get; set; }
        public Guid guidParentPLID { get; set; }
        public Guid guidChildPLID { get; set; }
        public Guid guidChildItemID { get; set; }
        public Guid guidParentItemID { get; set; }
        public int intOrder { get; set; }
    }
}

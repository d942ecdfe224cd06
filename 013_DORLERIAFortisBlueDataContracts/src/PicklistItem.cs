/*
 * Represents one picklist entry: a value, up to five aliases and an inactive flag. It can be
 * created empty or from a Server.DataContracts.PicklistItem.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class PicklistItem
    {
    /// <summary>
    /// Each underscore field backs the capitalized property of the same name; for example,
    /// _alias3Field backs Alias3Field.
    /// </summary>
    private string _valueField;
    private string _alias1Field;
    private string _alias2Field;
    private string _alias3Field;
    private string _alias4Field;
    private string _alias5Field;
    /// <summary>
    /// _inactiveField defaults to false, so an item built with the parameterless constructor is not
    /// marked inactive unless that is set.
    /// </summary>
    private bool _inactiveField;

    public PicklistItem()
    {
    }

    /// <summary>
    /// Writes the backing fields directly instead of going through the setters. Because the setters
    /// only store the value, the outcome is the same, but any logic later added to a setter would
    /// not run here.
    /// </summary>
    public PicklistItem(DORLERIA.FortisBlue.Server.DataContracts.PicklistItem pickListItem)
    {
      _valueField = pickListItem.ValueField;
      _alias1Field = pickListItem.Alias1Field;
      _alias2Field = pickListItem.Alias2Field;
      _alias3Field = pickListItem.Alias3Field;
      _alias4Field = pickListItem.Alias4Field;
      _alias5Field = pickListItem.Alias5Field;
      _inactiveField = pickListItem.InactiveField;

    }
    /// <summary>
    /// Its place above ValueField does not matter to DataContractSerializer, which orders members
    /// that have no Order value alphabetically.
    /// </summary>
    [DataMember]
      public bool InactiveField
    {
      get
      {
        return this._inactiveField;
      }
      set
      {
        this._inactiveField = value;
      }
    }
    [DataMember]
    public string ValueField
    {
      get
      {
        return this._valueField;
      }
      set
      {
        this._valueField = value;
      }
    }

    [DataMember]
    public string Alias1Field
    {
      get
      {
        return this._alias1Field;
      }
      set
      {
        this._alias1Field = value;
      }
    }

    [DataMember]
    public string Alias2Field
    {
      get
      {
        return this._alias2Field;
      }
      set
      {
        this._alias2Field = value;
      }
    }

    [DataMember]
    public string Alias3Field
    {
      get
      {
        return this._alias3Field;
      }
      set
      {
        this._alias3Field = value;
      }
    }

    [DataMember]
    public string Alias4Field
    {
      get
      {
        return this._alias4Field;
      }
      set
      {
        this._alias4Field = value;
      }
    }

    [DataMember]
    public string Alias5Field
    {
      get
      {
        return this._alias5Field;
      }
      set
      {
        this._alias5Field = value;
      }
    }
  }
}

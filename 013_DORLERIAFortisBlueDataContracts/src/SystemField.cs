/*
 * Describes a system field by its name, its data type as text and a read-only flag, copied from a
 * Server.DataContracts.SystemField.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class SystemField
    {
	    private string name;
	    private string dataType;
	    /// <summary>
	    /// ReadOnly is only stored; the setters do not check it.
	    /// </summary>
	    private bool readOnly;

	    [DataMember]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }
	    
	    [DataMember]
        public string DataType
        {
            get
            {
                return this.dataType;
            }
            set
            {
                this.dataType = value;
            }
        }
	    
	    [DataMember]
        public bool ReadOnly
        {
            get
            {
                return this.readOnly;
            }
            set
            {
                this.readOnly = value;
            }
        }
        
        /// <summary>
        /// The only constructor takes a source field and sets the three properties through their
        /// setters. DataContractSerializer does not run constructors when it deserializes, so a
        /// received SystemField needs none.
        /// </summary>
        public SystemField(DORLERIA.FortisBlue.Server.DataContracts.SystemField sysField)
        {
            Name = sysField.Name;
            ReadOnly = sysField.ReadOnly;
            DataType = sysField.DataType;
        }
    }
}

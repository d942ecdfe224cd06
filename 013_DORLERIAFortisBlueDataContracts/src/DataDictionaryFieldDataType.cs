/*
 * Pairs a data type name with the input sources it allows, in a serializable form that can be
 * created empty or from a Server.DataContracts.DataDictionaryFieldDataType.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class DataDictionaryFieldDataType
    {
        private string name;
        private string[] inputSources;

        /// <summary>
        /// Leaves both the name and the input sources null.
        /// </summary>
        public DataDictionaryFieldDataType()
        {
        }

        public DataDictionaryFieldDataType(DORLERIA.FortisBlue.Server.DataContracts.DataDictionaryFieldDataType dataDictionaryFieldDataType)
        {
           this.name = dataDictionaryFieldDataType.Name;
           // Stores the array reference from the source as is, without copying its elements, so
           // later changes to that array show through InputSources.
           this.inputSources = dataDictionaryFieldDataType.InputSources;
        }
	    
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
        public string[] InputSources
        {
            get
            {
                return this.inputSources;
            }
            set
            {
                this.inputSources = value;
            }
        }
    } 
}

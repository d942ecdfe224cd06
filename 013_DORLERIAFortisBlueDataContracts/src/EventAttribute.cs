/*
 * Records one attribute change of an audit event: the attribute name with its new and previous
 * values, copied from a Server.DataContracts.EventAttribute.
 */
using System.Runtime.Serialization;

namespace DORLERIA.FortisBlue.DataContracts
{
    // CodeQL[cs/missing-equals] By Design adding equality members to data contract are invasive to the framework proper usages.
    [DataContract]
    public class EventAttribute
    {
        private string attributeName;
        private string attributeValue;
        /// <summary>
        /// AttributePreviousValue sits beside AttributeValue so both sides of a change travel
        /// together.
        /// </summary>
        private string attributePreviousValue;

        /// <summary>
        /// The three strings are copied without conversion. This is the only constructor, so each
        /// instance starts from a source attribute.
        /// </summary>
        public EventAttribute(DORLERIA.FortisBlue.Server.DataContracts.EventAttribute eventAttribute)
        {
            this.AttributeName = eventAttribute.AttributeName;
            this.AttributeValue = eventAttribute.AttributeValue;
            this.AttributePreviousValue = eventAttribute.AttributePreviousValue;
        }

        [DataMember]
        public string AttributeName
        {
            get { return this.attributeName; }
            set { this.attributeName = value; }
        }

        [DataMember]
        public string AttributeValue
        {
            get { return this.attributeValue; }
            set { this.attributeValue = value; }
        }

        [DataMember]
        public string AttributePreviousValue
        {
            get { return this.attributePreviousValue; }
            set { this.attributePreviousValue = value; }
        }
    }
}

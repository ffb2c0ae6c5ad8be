/*
 * Records a change of one property's value from an old object to a new one and formats both into a
 * resource description. The values are kept as the objects passed in and turned into text only
 * when the description is read.
 */
using Galrilin.Phoenix.Core.Types;

namespace Galrilin.Phoenix.Core.Objects.Auditing
{
    public class PropertyAuditEntry : AuditEntryBase
    {
        private object oldValue;
        private object newValue;
        private string propertyName;

        public PropertyAuditEntry(string propertyName, object oldValue, object newValue) : base()
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
            this.propertyName = propertyName;
        }

        public object OldValue
        {
            get{ return this.oldValue;}
        }
        
        public object NewValue
        {
            get{ return this.newValue;}
        }

        public string PropertyName
        {
            get { return propertyName; }
        }
        
        protected override ResourceString GetEntryType()
        {
            return ResourceStringHelper.GetObjectsAuditingResourceString("property.auditing.type");
        }

        /// <summary>
        /// For property 'Width' changing from null to 5, the resource receives 'Width', 'nothing'
        /// and '5' as arguments.
        /// </summary>
        protected override ResourceString GetDescription()
        {
            return ResourceStringHelper.GetObjectsAuditingResourceString(
                "value.change.description",
                propertyName,
                this.getValueCaption(this.oldValue),
                this.getValueCaption(this.newValue));
        }

		protected override ResourceString GetEventCaption()
		{
            return ResourceStringHelper.GetObjectsAuditingResourceString("value.change.event.type");
		}

        /// <summary>
        /// Null becomes the fixed English word 'nothing'. Any other value uses its own ToString.
        /// </summary>
        private string getValueCaption(object value)
        {
            string valueText;
            
            if (value == null)
            {
                valueText = "nothing";
            }
            else
            {
                valueText = value.ToString();
            }

            return valueText;
        }
    }
}

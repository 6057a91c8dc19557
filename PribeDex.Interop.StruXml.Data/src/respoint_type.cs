using System.ComponentModel;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "respoint_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:pribedex", IsNullable = true, ElementName = "respoint_type")]
    public partial class Respoint_type
    {
        private Point_type_3d positionField;

        private Font_type fontField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private string nameField;

        private string base_entityField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Respoint_type()
        {
            this.hash_order_idField = "-1";
            this.nameField = "PT";
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "position")]
        public Point_type_3d Position
        {
            get
            {
                return this.positionField;
            }
            set
            {
                this.positionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "font")]
        public Font_type Font
        {
            get
            {
                return this.fontField;
            }
            set
            {
                this.fontField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "guid")]
        public string Guid
        {
            get
            {
                return this.guidField;
            }
            set
            {
                this.guidField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "last_change")]
        public System.DateTime Last_change
        {
            get
            {
                return this.last_changeField;
            }
            set
            {
                this.last_changeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "action")]
        public Modification_type Action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer", AttributeName = "hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id
        {
            get
            {
                return this.hash_order_idField;
            }
            set
            {
                this.hash_order_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "name")]
        [System.ComponentModel.DefaultValueAttribute("PT")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "base_entity")]
        public string Base_entity
        {
            get
            {
                return this.base_entityField;
            }
            set
            {
                this.base_entityField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr
        {
            get
            {
                return this.anyAttrField;
            }
            set
            {
                this.anyAttrField = value;
            }
        }
    }
}

using System.ComponentModel;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "labsecgeom_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:pribedex", IsNullable = true, ElementName = "labsecgeom_type")]
    public partial class Labsecgeom_type
    {
        private object itemField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private string nameField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Labsecgeom_type()
        {
            this.hash_order_idField = "-1";
            this.nameField = "A";
        }

        [System.Xml.Serialization.XmlElementAttribute("line_segment", typeof(Labsecgeom_typeLine_segment))]
        [System.Xml.Serialization.XmlElementAttribute("polyline", typeof(Labsecgeom_typePolyline))]
        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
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
        [System.ComponentModel.DefaultValueAttribute("A")]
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

using System.ComponentModel;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "psr_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:pribedex", IsNullable = true, ElementName = "psr_type")]
    public partial class Psr_type
    {
        private System.Collections.Generic.List<Edge_type> contourField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private bool inactiveField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Psr_type()
        {
            this.hash_order_idField = "-1";
            this.inactiveField = false;
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("edge", IsNullable = false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName = "contour")]
        public System.Collections.Generic.List<Edge_type> Contour
        {
            get
            {
                return this.contourField;
            }
            set
            {
                this.contourField = value;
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

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "inactive")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Inactive
        {
            get
            {
                return this.inactiveField;
            }
            set
            {
                this.inactiveField = value;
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

        public virtual bool ShouldSerializeContour()
        {
            return Contour != null && Contour.Count > 0;
        }
    }
}

using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "complex_section_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:pribedex", IsNullable = true, ElementName = "complex_section_type")]
    public partial class Complex_section_type
    {
        private System.Collections.Generic.List<Complex_section_typeSection> sectionField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private string nameField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Complex_section_type()
        {
            this.hash_order_idField = "-1";
        }

        [System.Xml.Serialization.XmlElementAttribute("section")]
        public System.Collections.Generic.List<Complex_section_typeSection> Section
        {
            get
            {
                return this.sectionField;
            }
            set
            {
                this.sectionField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "complex_section_typeSection")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "complex_section_typeSection")]
    public partial class Complex_section_typeSection
    {
        private Point_type_3d eccField;

        private Point_type_3d ecc_physField;

        private Empty_type endField;

        private System.Collections.Generic.List<System.Xml.XmlElement> anyField;

        private string guidField;

        private double posField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ecc")]
        public Point_type_3d Ecc
        {
            get
            {
                return this.eccField;
            }
            set
            {
                this.eccField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "ecc_phys")]
        public Point_type_3d Ecc_phys
        {
            get
            {
                return this.ecc_physField;
            }
            set
            {
                this.ecc_physField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "end")]
        public Empty_type End
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlElement> Any
        {
            get
            {
                return this.anyField;
            }
            set
            {
                this.anyField = value;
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

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "pos")]
        public double Pos
        {
            get
            {
                return this.posField;
            }
            set
            {
                this.posField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "empty_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:pribedex", IsNullable = true, ElementName = "empty_type")]
    public partial class Empty_type
    {
    }
}

using System.Xml;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "urn:pribedex", TypeName = "stiff_base_type")]
    [XmlRoot(Namespace = "urn:pribedex", IsNullable = true, ElementName = "stiff_base_type")]
    public class Stiff_base_type
    {

        private double negField;

        private double posField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "neg")]
        public double Neg
        {
            get
            {
                return this.negField;
            }
            set
            {
                this.negField = value;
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
}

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
    [XmlType(Namespace="urn:pribedex", TypeName = "phe_type")]
    [XmlRoot(Namespace="urn:pribedex", IsNullable=true, ElementName="phe_type")]
    public class Phe_type {
        
        private double offsetField;
        
        private bool shrinkField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Phe_type() {
            this.shrinkField = false;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="offset")]
        public double Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="shrink")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Shrink {
            get {
                return this.shrinkField;
            }
            set {
                this.shrinkField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }

    }
}

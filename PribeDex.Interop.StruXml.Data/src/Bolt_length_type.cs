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
    [XmlType(Namespace="urn:pribedex", TypeName="bolt_length_type")]
    [XmlRoot(Namespace="urn:pribedex", IsNullable=true, ElementName="bolt_length_type")]
    public class Bolt_length_type {
        
        private double lField;
        
        private double lsField;
        
        private double lgField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="l")]
        public double L {
            get {
                return this.lField;
            }
            set {
                this.lField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ls")]
        public double Ls {
            get {
                return this.lsField;
            }
            set {
                this.lsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="lg")]
        public double Lg {
            get {
                return this.lgField;
            }
            set {
                this.lgField = value;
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

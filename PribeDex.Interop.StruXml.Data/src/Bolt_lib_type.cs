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
    [XmlType(Namespace="urn:pribedex", TypeName = "bolt_lib_type")]
    [XmlRoot(Namespace="urn:pribedex", IsNullable=true, ElementName="bolt_lib_type")]
    public class Bolt_lib_type {
        
        private Bolt_data_type bolt_dataField;
        
        private string nameField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "bolt_data")]
        public Bolt_data_type Bolt_data {
            get {
                return this.bolt_dataField;
            }
            set {
                this.bolt_dataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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

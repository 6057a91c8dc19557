namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="sfactor_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sfactor_type")]
    public class Sfactor_type {
        
        private double scField;
        
        private double sfField;
        
        private double sqField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Sc {
            get {
                return this.scField;
            }
            set {
                this.scField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Sf {
            get {
                return this.sfField;
            }
            set {
                this.sfField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Sq {
            get {
                return this.sqField;
            }
            set {
                this.sqField = value;
            }
        }
        
        /// <remarks/>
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

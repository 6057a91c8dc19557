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
    [XmlType(Namespace="urn:pribedex", TypeName = "location_value")]
    [XmlRoot(Namespace="urn:pribedex", IsNullable=true, ElementName="location_value")]
    public class Location_value : Point_type_3d {
        
        private double valField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttr3Field;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="val")]
        public double Val {
            get {
                return this.valField;
            }
            set {
                this.valField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr3 {
            get {
                return this.anyAttr3Field;
            }
            set {
                this.anyAttr3Field = value;
            }
        }
    }
}

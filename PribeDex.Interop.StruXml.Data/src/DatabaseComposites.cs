namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseComposites")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="databaseComposites")]
    public class DatabaseComposites {
        
        private System.Collections.Generic.List<Composite_data> composite_sectionField;
        
        private System.Collections.Generic.List<Complex_composite_type> complex_compositeField;
        
        [System.Xml.Serialization.XmlElementAttribute("composite_section")]
        public System.Collections.Generic.List<Composite_data> Composite_section {
            get {
                return this.composite_sectionField;
            }
            set {
                this.composite_sectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("complex_composite")]
        public System.Collections.Generic.List<Complex_composite_type> Complex_composite {
            get {
                return this.complex_compositeField;
            }
            set {
                this.complex_compositeField = value;
            }
        }
    }
}

namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseSections")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="databaseSections")]
    public class DatabaseSections {
        
        private System.Collections.Generic.List<Section_type> sectionField;
        
        private System.Collections.Generic.List<Complex_section_type> complex_sectionField;
        
        [System.Xml.Serialization.XmlElementAttribute("section")]
        public System.Collections.Generic.List<Section_type> Section {
            get {
                return this.sectionField;
            }
            set {
                this.sectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("complex_section")]
        public System.Collections.Generic.List<Complex_section_type> Complex_section {
            get {
                return this.complex_sectionField;
            }
            set {
                this.complex_sectionField = value;
            }
        }
    }
}

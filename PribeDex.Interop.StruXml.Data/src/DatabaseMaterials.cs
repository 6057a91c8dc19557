namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseMaterials")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="databaseMaterials")]
    public class DatabaseMaterials {
        
        private System.Collections.Generic.List<Material_type> materialField;
        
        private System.Collections.Generic.List<Complex_material_type> complex_materialField;
        
        [System.Xml.Serialization.XmlElementAttribute("material")]
        public System.Collections.Generic.List<Material_type> Material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("complex_material")]
        public System.Collections.Generic.List<Complex_material_type> Complex_material {
            get {
                return this.complex_materialField;
            }
            set {
                this.complex_materialField = value;
            }
        }
    }
}

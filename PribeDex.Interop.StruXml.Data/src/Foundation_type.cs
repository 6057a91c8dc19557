namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="foundation_type")]
    [System.Xml.Serialization.XmlRootAttribute("foundation_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Foundation_type {
        
        private System.Collections.Generic.List<Ptfoundation_type> isolated_foundationField;

        private System.Collections.Generic.List<Lnfoundation_type> wall_foundationField;

        private System.Collections.Generic.List<Sffoundation_type> foundation_slabField;

        [System.Xml.Serialization.XmlElementAttribute("isolated_foundation")]
        public System.Collections.Generic.List<Ptfoundation_type> Isolated_foundation {
            get {
                return this.isolated_foundationField;
            }
            set {
                this.isolated_foundationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wall_foundation")]
        public System.Collections.Generic.List<Lnfoundation_type> Wall_foundation {
            get {
                return this.wall_foundationField;
            }
            set {
                this.wall_foundationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("foundation_slab")]
        public System.Collections.Generic.List<Sffoundation_type> Foundation_slab {
            get {
                return this.foundation_slabField;
            }
            set {
                this.foundation_slabField = value;
            }
        }
    }
}

namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseEntitiesSoil_elements")]
    [XmlRootAttribute("databaseEntitiesSoil_elements")]
    [System.Serializable()]
    public class DatabaseEntitiesSoil_elements {
        private Strata_type strataField;
        private System.Collections.Generic.List<Borehole_type> boreholeField;
        private System.Collections.Generic.List<Filling_type> fillingField;
        private System.Collections.Generic.List<Excavation_type> excavationField;
        private System.Collections.Generic.List<Pile_type> pileField;
        
        [System.Xml.Serialization.XmlElementAttribute("strata")]
        public Strata_type Strata {
            get {
                return this.strataField;
            }
            set {
                this.strataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("borehole")]
        public System.Collections.Generic.List<Borehole_type> Borehole {
            get {
                return this.boreholeField;
            }
            set {
                this.boreholeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("filling")]
        public System.Collections.Generic.List<Filling_type> Filling {
            get {
                return this.fillingField;
            }
            set {
                this.fillingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("excavation")]
        public System.Collections.Generic.List<Excavation_type> Excavation {
            get {
                return this.excavationField;
            }
            set {
                this.excavationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pile")]
        public System.Collections.Generic.List<Pile_type> Pile {
            get {
                return this.pileField;
            }
            set {
                this.pileField = value;
            }
        }
    }
}

namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="cs_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="cs_type")]
    public class Cs_type {
        private System.Collections.Generic.List<Cs_stage_type> stageField;
        
        private bool autoassign_modified_elementsField;
        
        private bool autoassign_newly_created_elementsField;
        
        private bool ghost_methodField;
        
        private bool timedependent_analysisField;
        
        private double creep_strain_increment_limitField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Cs_type() {
            this.autoassign_modified_elementsField = false;
            this.autoassign_newly_created_elementsField = false;
            this.ghost_methodField = false;
            this.timedependent_analysisField = false;
            this.creep_strain_increment_limitField = 0.25d;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stage")]
        public System.Collections.Generic.List<Cs_stage_type> Stage {
            get {
                return this.stageField;
            }
            set {
                this.stageField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("autoassign_modified_elements")]
        public bool Autoassign_modified_elements {
            get {
                return this.autoassign_modified_elementsField;
            }
            set {
                this.autoassign_modified_elementsField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("autoassign_newly_created_elements")]
        public bool Autoassign_newly_created_elements {
            get {
                return this.autoassign_newly_created_elementsField;
            }
            set {
                this.autoassign_newly_created_elementsField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ghost_method")]
        public bool Ghost_method {
            get {
                return this.ghost_methodField;
            }
            set {
                this.ghost_methodField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute("timedependent_analysis")]
        public bool Timedependent_analysis {
            get {
                return this.timedependent_analysisField;
            }
            set {
                this.timedependent_analysisField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0.25d)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="creep_strain_increment_limit")]
        public double Creep_strain_increment_limit {
            get {
                return this.creep_strain_increment_limitField;
            }
            set {
                this.creep_strain_increment_limitField = value;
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

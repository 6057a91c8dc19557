namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="cs_stage_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="cs_stage_type")]
    public class Cs_stage_type {
        private System.Collections.Generic.List<Cs_lc_type> activated_load_caseField;

        private string descriptionField;
        
        private bool initial_stress_stateField;
        
        private double dayField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Cs_stage_type() {
            this.initial_stress_stateField = false;
            this.dayField = 0d;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("activated_load_case")]
        public System.Collections.Generic.List<Cs_lc_type> Activated_load_case {
            get {
                return this.activated_load_caseField;
            }
            set {
                this.activated_load_caseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="description")]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(false)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="initial_stress_state")]
        public bool Initial_stress_state {
            get {
                return this.initial_stress_stateField;
            }
            set {
                this.initial_stress_stateField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(0d)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="day")]
        public double Day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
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

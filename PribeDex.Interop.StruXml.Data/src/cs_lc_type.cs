namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="cs_lc_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="cs_lc_type")]
    public class Cs_lc_type {
        private Sfactor_type s_factorsField;
        
        private string caseField;
        
        private double factorField;
        
        private Cs_part_type partitioningField;
        
        private List<System.Xml.XmlAttribute> anyAttrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="s_factors")]
        public Sfactor_type S_factors {
            get {
                return this.s_factorsField;
            }
            set {
                this.s_factorsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="case")]
        public string Case {
            get {
                return this.caseField;
            }
            set {
                this.caseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="factor")]
        public double Factor {
            get {
                return this.factorField;
            }
            set {
                this.factorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="partitioning")]
        public Cs_part_type Partitioning {
            get {
                return this.partitioningField;
            }
            set {
                this.partitioningField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}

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
    [XmlType(Namespace="urn:pribedex", TypeName = "bolt_data_type")]
    [XmlRoot(Namespace="urn:pribedex", IsNullable=true, ElementName="bolt_data_type")]
    public class Bolt_data_type {
        
        private System.Collections.Generic.List<Bolt_length_type> bolt_lengthField;
        
        private string familyField;
        
        private double dField;
        
        private double pitchField;
        
        private double stress_areaField;
        
        private double bolt_bField;
        
        private double bolt_cField;
        
        private double bolt_dsField;
        
        private double bolt_daField;
        
        private double bolt_dwField;
        
        private double bolt_eField;
        
        private double bolt_kField;
        
        private double bolt_sField;
        
        private double bolt_rField;
        
        private double nut_mField;
        
        private double nut_eField;
        
        private double nut_sField;
        
        private double washer_thicknessField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute("bolt_length")]
        public System.Collections.Generic.List<Bolt_length_type> Bolt_length {
            get {
                return this.bolt_lengthField;
            }
            set {
                this.bolt_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="family")]
        public string Family {
            get {
                return this.familyField;
            }
            set {
                this.familyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="d")]
        public double D {
            get {
                return this.dField;
            }
            set {
                this.dField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="pitch")]
        public double Pitch {
            get {
                return this.pitchField;
            }
            set {
                this.pitchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="stress_area")]
        public double Stress_area {
            get {
                return this.stress_areaField;
            }
            set {
                this.stress_areaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bolt_b")]
        public double Bolt_b {
            get {
                return this.bolt_bField;
            }
            set {
                this.bolt_bField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bolt_c")]
        public double Bolt_c {
            get {
                return this.bolt_cField;
            }
            set {
                this.bolt_cField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bolt_ds")]
        public double Bolt_ds {
            get {
                return this.bolt_dsField;
            }
            set {
                this.bolt_dsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bolt_da")]
        public double Bolt_da {
            get {
                return this.bolt_daField;
            }
            set {
                this.bolt_daField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bolt_dw")]
        public double Bolt_dw {
            get {
                return this.bolt_dwField;
            }
            set {
                this.bolt_dwField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bolt_e")]
        public double Bolt_e {
            get {
                return this.bolt_eField;
            }
            set {
                this.bolt_eField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bolt_k")]
        public double Bolt_k {
            get {
                return this.bolt_kField;
            }
            set {
                this.bolt_kField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bolt_s")]
        public double Bolt_s {
            get {
                return this.bolt_sField;
            }
            set {
                this.bolt_sField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bolt_r")]
        public double Bolt_r {
            get {
                return this.bolt_rField;
            }
            set {
                this.bolt_rField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nut_m")]
        public double Nut_m {
            get {
                return this.nut_mField;
            }
            set {
                this.nut_mField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nut_e")]
        public double Nut_e {
            get {
                return this.nut_eField;
            }
            set {
                this.nut_eField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nut_s")]
        public double Nut_s {
            get {
                return this.nut_sField;
            }
            set {
                this.nut_sField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="washer_thickness")]
        public double Washer_thickness {
            get {
                return this.washer_thicknessField;
            }
            set {
                this.washer_thicknessField = value;
            }
        }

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

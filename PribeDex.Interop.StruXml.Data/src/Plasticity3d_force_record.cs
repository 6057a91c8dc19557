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
    [XmlType(Namespace="urn:pribedex", TypeName="plasticity3d_force_record")]
    [XmlRoot(Namespace="urn:pribedex", IsNullable=true, ElementName="plasticity3d_force_record")]
    [XmlInclude(typeof(Plasticity3d_record))]
    public class Plasticity3d_force_record {
        
        private double force_x_negField;

        private bool force_x_negFieldSpecified;

        private double force_x_posField;

        private bool force_x_posFieldSpecified;

        private double force_y_negField;

        private bool force_y_negFieldSpecified;

        private double force_y_posField;

        private bool force_y_posFieldSpecified;

        private double force_z_negField;

        private bool force_z_negFieldSpecified;

        private double force_z_posField;

        private bool force_z_posFieldSpecified;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="force_x_neg")]
        public double Force_x_neg {
            get {
                return this.force_x_negField;
            }
            set {
                this.force_x_negField = value;
                this.Force_x_negSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Force_x_negSpecified {
            get {
                return this.force_x_negFieldSpecified;
            }
            set {
                this.force_x_negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="force_x_pos")]
        public double Force_x_pos {
            get {
                return this.force_x_posField;
            }
            set {
                this.force_x_posField = value;
                this.Force_x_posSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Force_x_posSpecified {
            get {
                return this.force_x_posFieldSpecified;
            }
            set {
                this.force_x_posFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="force_y_neg")]
        public double Force_y_neg {
            get {
                return this.force_y_negField;
            }
            set {
                this.force_y_negField = value;
                this.Force_y_negSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Force_y_negSpecified {
            get {
                return this.force_y_negFieldSpecified;
            }
            set {
                this.force_y_negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="force_y_pos")]
        public double Force_y_pos {
            get {
                return this.force_y_posField;
            }
            set {
                this.force_y_posField = value;
                this.Force_y_posSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Force_y_posSpecified {
            get {
                return this.force_y_posFieldSpecified;
            }
            set {
                this.force_y_posFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="force_z_neg")]
        public double Force_z_neg {
            get {
                return this.force_z_negField;
            }
            set {
                this.force_z_negField = value;
                this.Force_z_negSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Force_z_negSpecified {
            get {
                return this.force_z_negFieldSpecified;
            }
            set {
                this.force_z_negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="force_z_pos")]
        public double Force_z_pos {
            get {
                return this.force_z_posField;
            }
            set {
                this.force_z_posField = value;
                this.Force_z_posSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Force_z_posSpecified {
            get {
                return this.force_z_posFieldSpecified;
            }
            set {
                this.force_z_posFieldSpecified = value;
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

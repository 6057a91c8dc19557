namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseGeometry")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="databaseGeometry")]
    public class DatabaseGeometry {
        
        private System.Collections.Generic.List<Curve_type> curveField;
        
        private System.Collections.Generic.List<Point_type> pointField;
        
        private System.Collections.Generic.List<Drawing_region_type> regionField;
        
        private System.Collections.Generic.List<Solid_type> solidField;
        
        private System.Collections.Generic.List<Text_type> textField;
        
        private System.Collections.Generic.List<Dimline_type> linear_dimensionField;
        
        private System.Collections.Generic.List<Dimarc_type> arc_dimensionField;
        
        private System.Collections.Generic.List<Dimdiam_type> diameter_dimensionField;
        
        private System.Collections.Generic.List<Dimradius_type> radius_dimensionField;
        
        private System.Collections.Generic.List<Dimangle_type> angle_dimensionField;
        
        private System.Collections.Generic.List<Dimfloor_type> level_dimensionField;
        
        private System.Collections.Generic.List<Linetype_type> line_typeField;
        
        private System.Collections.Generic.List<Layer_type> layerField;
        
        [System.Xml.Serialization.XmlElementAttribute("curve")]
        public System.Collections.Generic.List<Curve_type> Curve {
            get {
                return this.curveField;
            }
            set {
                this.curveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("point")]
        public System.Collections.Generic.List<Point_type> Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public System.Collections.Generic.List<Drawing_region_type> Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("solid")]
        public System.Collections.Generic.List<Solid_type> Solid {
            get {
                return this.solidField;
            }
            set {
                this.solidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("text")]
        public System.Collections.Generic.List<Text_type> Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("linear_dimension")]
        public System.Collections.Generic.List<Dimline_type> Linear_dimension {
            get {
                return this.linear_dimensionField;
            }
            set {
                this.linear_dimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("arc_dimension")]
        public System.Collections.Generic.List<Dimarc_type> Arc_dimension {
            get {
                return this.arc_dimensionField;
            }
            set {
                this.arc_dimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("diameter_dimension")]
        public System.Collections.Generic.List<Dimdiam_type> Diameter_dimension {
            get {
                return this.diameter_dimensionField;
            }
            set {
                this.diameter_dimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("radius_dimension")]
        public System.Collections.Generic.List<Dimradius_type> Radius_dimension {
            get {
                return this.radius_dimensionField;
            }
            set {
                this.radius_dimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("angle_dimension")]
        public System.Collections.Generic.List<Dimangle_type> Angle_dimension {
            get {
                return this.angle_dimensionField;
            }
            set {
                this.angle_dimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("level_dimension")]
        public System.Collections.Generic.List<Dimfloor_type> Level_dimension {
            get {
                return this.level_dimensionField;
            }
            set {
                this.level_dimensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_type")]
        public System.Collections.Generic.List<Linetype_type> Line_type {
            get {
                return this.line_typeField;
            }
            set {
                this.line_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("layer")]
        public System.Collections.Generic.List<Layer_type> Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
    }
}

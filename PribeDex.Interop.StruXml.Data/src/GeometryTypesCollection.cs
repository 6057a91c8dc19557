namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="point_type_2d")]
    public class Point_type_2d : Point_type_1d {
        private double yField;
        
        public Point_type_2d() {
        }
        
        public Point_type_2d(double x, double y) {
            this.X = x;
            this.Y = y;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("y")]
        public double Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="point_type_3d")]
    public class Point_type_3d : Point_type_2d {
        private double zField;
        
        public Point_type_3d() {
        }
        
        public Point_type_3d(double x, double y, double z) : base(x, y) {
            this.Z = z;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("z")]
        public double Z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="topbottom_value")]
    public class Topbottom_value : Point_type_1d {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="contour_type")]
    public class Contour_type {
        private System.Collections.Generic.List<Edge_type> edgeField;
        
        [System.Xml.Serialization.XmlElementAttribute("edge")]
        public System.Collections.Generic.List<Edge_type> Edge {
            get {
                return this.edgeField;
            }
            set {
                this.edgeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="axis_type")]
    public class Axis_type {
        private Point_type_2d start_pointField;
        
        private Point_type_2d end_pointField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string prefixField;
        
        private int idField;
        
        private bool id_is_letterField;
        
        [System.Xml.Serialization.XmlElementAttribute("start_point")]
        public Point_type_2d Start_point {
            get {
                return this.start_pointField;
            }
            set {
                this.start_pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("end_point")]
        public Point_type_2d End_point {
            get {
                return this.end_pointField;
            }
            set {
                this.end_pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("prefix")]
        public string Prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("id_is_letter")]
        public bool Id_is_letter {
            get {
                return this.id_is_letterField;
            }
            set {
                this.id_is_letterField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="storey_type")]
    public class Storey_type {
        private Point_type_3d origoField;
        
        private Point_type_2d directionField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private double dimension_xField;
        
        private double dimension_yField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("origo")]
        public Point_type_3d Origo {
            get {
                return this.origoField;
            }
            set {
                this.origoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public Point_type_2d Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("dimension_x")]
        public double Dimension_x {
            get {
                return this.dimension_xField;
            }
            set {
                this.dimension_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("dimension_y")]
        public double Dimension_y {
            get {
                return this.dimension_yField;
            }
            set {
                this.dimension_yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="style_type")]
    public class Style_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="font_type")]
    public class Font_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="dimtext_font_type")]
    public class Dimtext_font_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="text_type")]
    public class Text_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="dimfloor_type")]
    public class Dimfloor_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="layer_type")]
    public class Layer_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="linetype_type")]
    public class Linetype_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="labsecgeom_typeLine_segment")]
    public class Labsecgeom_typeLine_segment {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="labsecgeom_typePolyline")]
    public class Labsecgeom_typePolyline {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="refplane_type")]
    public class Refplane_type {
    }
}

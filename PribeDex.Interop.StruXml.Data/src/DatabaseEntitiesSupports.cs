namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseEntitiesSupports")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="databaseEntitiesSupports")]
    public class DatabaseEntitiesSupports {
        
        private System.Collections.Generic.List<Point_support_type> point_supportField;
        
        private System.Collections.Generic.List<Line_support_type> line_supportField;
        
        private System.Collections.Generic.List<Surface_support_type> surface_supportField;
        
        private System.Collections.Generic.List<Stiffness_point_type> stiffness_pointField;
        
        [System.Xml.Serialization.XmlElementAttribute("point_support")]
        public System.Collections.Generic.List<Point_support_type> Point_support {
            get {
                return this.point_supportField;
            }
            set {
                this.point_supportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_support")]
        public System.Collections.Generic.List<Line_support_type> Line_support {
            get {
                return this.line_supportField;
            }
            set {
                this.line_supportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface_support")]
        public System.Collections.Generic.List<Surface_support_type> Surface_support {
            get {
                return this.surface_supportField;
            }
            set {
                this.surface_supportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("stiffness_point")]
        public System.Collections.Generic.List<Stiffness_point_type> Stiffness_point {
            get {
                return this.stiffness_pointField;
            }
            set {
                this.stiffness_pointField = value;
            }
        }
    }
}

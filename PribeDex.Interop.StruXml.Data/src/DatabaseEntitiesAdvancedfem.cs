namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseEntitiesAdvancedfem")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="databaseEntitiesAdvancedfem")]
    public class DatabaseEntitiesAdvancedfem {
        
        private System.Collections.Generic.List<Connected_points_type> connected_pointsField;
        
        private System.Collections.Generic.List<Connected_lines_type> connected_linesField;
        
        private System.Collections.Generic.List<Surface_connection_type> surface_connectionField;
        
        private System.Collections.Generic.List<Virtual_bar_type> virtual_barField;
        
        private System.Collections.Generic.List<Virtual_shell_type> virtual_shellField;
        
        private System.Collections.Generic.List<Diaphragm_type> diaphragmField;
        
        private System.Collections.Generic.List<Steel_joint_type> steel_jointField;
        
        private System.Collections.Generic.List<Gen_stjoint_type> general_steel_jointField;
        
        private System.Collections.Generic.List<Cover_type> coverField;
        
        private System.Collections.Generic.List<Building_cover_type> building_coverField;
        
        [System.Xml.Serialization.XmlElementAttribute("connected_points")]
        public System.Collections.Generic.List<Connected_points_type> Connected_points {
            get {
                return this.connected_pointsField;
            }
            set {
                this.connected_pointsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("connected_lines")]
        public System.Collections.Generic.List<Connected_lines_type> Connected_lines {
            get {
                return this.connected_linesField;
            }
            set {
                this.connected_linesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface_connection")]
        public System.Collections.Generic.List<Surface_connection_type> Surface_connection {
            get {
                return this.surface_connectionField;
            }
            set {
                this.surface_connectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("virtual_bar")]
        public System.Collections.Generic.List<Virtual_bar_type> Virtual_bar {
            get {
                return this.virtual_barField;
            }
            set {
                this.virtual_barField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("virtual_shell")]
        public System.Collections.Generic.List<Virtual_shell_type> Virtual_shell {
            get {
                return this.virtual_shellField;
            }
            set {
                this.virtual_shellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("diaphragm")]
        public System.Collections.Generic.List<Diaphragm_type> Diaphragm {
            get {
                return this.diaphragmField;
            }
            set {
                this.diaphragmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("steel_joint")]
        public System.Collections.Generic.List<Steel_joint_type> Steel_joint {
            get {
                return this.steel_jointField;
            }
            set {
                this.steel_jointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("general_steel_joint")]
        public System.Collections.Generic.List<Gen_stjoint_type> General_steel_joint {
            get {
                return this.general_steel_jointField;
            }
            set {
                this.general_steel_jointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cover")]
        public System.Collections.Generic.List<Cover_type> Cover {
            get {
                return this.coverField;
            }
            set {
                this.coverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("building_cover")]
        public System.Collections.Generic.List<Building_cover_type> Building_cover {
            get {
                return this.building_coverField;
            }
            set {
                this.building_coverField = value;
            }
        }
    }
}

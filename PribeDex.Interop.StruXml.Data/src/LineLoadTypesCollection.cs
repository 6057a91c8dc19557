namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Line_load_type))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="caseless_line_load_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="caseless_line_load_type")]
    public class Caseless_line_load_type {
        private Edge_type edgeField;
        
        private Point_type_3d directionField;
        
        private Point_type_3d normalField;
        
        private System.Collections.Generic.List<Location_value> loadField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string hash_order_idField;
        
        private Force_load_type load_typeField;
        
        private bool apply_on_eccField;
        
        private Direction_type auto_force_dirField;
        
        private bool auto_force_dirFieldSpecified;
        
        private Auto_force_sign_type auto_force_signField;
        
        private bool auto_force_signFieldSpecified;
        
        private Auto_force_type_type auto_force_typeField;
        
        private bool auto_force_typeFieldSpecified;
        
        private string assigned_structureField;
        
        private string commentField;
        
        private Load_dir_type load_dirField;
        
        private bool load_projectionField;
        
        public Caseless_line_load_type() {
            this.hash_order_idField = "-1";
            this.apply_on_eccField = false;
            this.commentField = "";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="edge")]
        public Edge_type Edge {
            get {
                return this.edgeField;
            }
            set {
                this.edgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="direction")]
        public Point_type_3d Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="normal")]
        public Point_type_3d Normal {
            get {
                return this.normalField;
            }
            set {
                this.normalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("load")]
        public System.Collections.Generic.List<Location_value> Load {
            get {
                return this.loadField;
            }
            set {
                this.loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer", AttributeName="hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this.hash_order_idField;
            }
            set {
                this.hash_order_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="load_type")]
        public Force_load_type Load_type {
            get {
                return this.load_typeField;
            }
            set {
                this.load_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="apply_on_ecc")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Apply_on_ecc {
            get {
                return this.apply_on_eccField;
            }
            set {
                this.apply_on_eccField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="auto_force_dir")]
        public Direction_type Auto_force_dir {
            get {
                return this.auto_force_dirField;
            }
            set {
                this.auto_force_dirField = value;
                this.Auto_force_dirSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Auto_force_dirSpecified {
            get {
                return this.auto_force_dirFieldSpecified;
            }
            set {
                this.auto_force_dirFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="auto_force_sign")]
        public Auto_force_sign_type Auto_force_sign {
            get {
                return this.auto_force_signField;
            }
            set {
                this.auto_force_signField = value;
                this.Auto_force_signSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Auto_force_signSpecified {
            get {
                return this.auto_force_signFieldSpecified;
            }
            set {
                this.auto_force_signFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="auto_force_type")]
        public Auto_force_type_type Auto_force_type {
            get {
                return this.auto_force_typeField;
            }
            set {
                this.auto_force_typeField = value;
                this.Auto_force_typeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Auto_force_typeSpecified {
            get {
                return this.auto_force_typeFieldSpecified;
            }
            set {
                this.auto_force_typeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="assigned_structure")]
        public string Assigned_structure {
            get {
                return this.assigned_structureField;
            }
            set {
                this.assigned_structureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="comment")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                this.commentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="load_dir")]
        public Load_dir_type Load_dir {
            get {
                return this.load_dirField;
            }
            set {
                this.load_dirField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="load_projection")]
        public bool Load_projection {
            get {
                return this.load_projectionField;
            }
            set {
                this.load_projectionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="line_load_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="line_load_type")]
    public class Line_load_type : Caseless_line_load_type {
        
        private string load_caseField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="load_case")]
        public string Load_case {
            get {
                return this.load_caseField;
            }
            set {
                this.load_caseField = value;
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

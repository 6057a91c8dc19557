namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="view_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="view_type")]
    public class View_type {
        
        private Untested_localsys_type coordinate_system_2dField;
        
        private Untested_localsys_type coordinate_system_3dField;
        
        private Untested_localsys_type user_coordinate_systemField;
        
        private string nameField;
        
        private double scaleField;
        
        private double toleranceField;
        
        private Viewtype typeField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="coordinate_system_2d")]
        public Untested_localsys_type Coordinate_system_2d {
            get {
                return this.coordinate_system_2dField;
            }
            set {
                this.coordinate_system_2dField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="coordinate_system_3d")]
        public Untested_localsys_type Coordinate_system_3d {
            get {
                return this.coordinate_system_3dField;
            }
            set {
                this.coordinate_system_3dField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="user_coordinate_system")]
        public Untested_localsys_type User_coordinate_system {
            get {
                return this.user_coordinate_systemField;
            }
            set {
                this.user_coordinate_systemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="scale")]
        public double Scale {
            get {
                return this.scaleField;
            }
            set {
                this.scaleField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="tolerance")]
        public double Tolerance {
            get {
                return this.toleranceField;
            }
            set {
                this.toleranceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
        public Viewtype Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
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

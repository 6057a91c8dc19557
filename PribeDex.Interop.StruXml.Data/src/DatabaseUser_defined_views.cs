namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseUser_defined_views")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="databaseUser_defined_views")]
    public class DatabaseUser_defined_views {
        
        private System.Collections.Generic.List<View_type> viewField;
        
        private string actual_viewField;
        
        private bool physical_viewField;
        
        private Displaymodes display_modeField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public DatabaseUser_defined_views() {
            this.physical_viewField = false;
            this.display_modeField = Displaymodes.Wireframe;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("view")]
        public System.Collections.Generic.List<View_type> View {
            get {
                return this.viewField;
            }
            set {
                this.viewField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="actual_view")]
        public string Actual_view {
            get {
                return this.actual_viewField;
            }
            set {
                this.actual_viewField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="physical_view")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Physical_view {
            get {
                return this.physical_viewField;
            }
            set {
                this.physical_viewField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="display_mode")]
        [System.ComponentModel.DefaultValueAttribute(Displaymodes.Wireframe)]
        public Displaymodes Display_mode {
            get {
                return this.display_modeField;
            }
            set {
                this.display_modeField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="localsys_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="localsys_type")]
    public class Localsys_type {
        
        private Point_type_3d centreField;
        
        private Point_type_3d local_xField;
        
        private Point_type_3d local_yField;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="centre")]
        public Point_type_3d Centre {
            get {
                return this.centreField;
            }
            set {
                this.centreField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="local_x")]
        public Point_type_3d Local_x {
            get {
                return this.local_xField;
            }
            set {
                this.local_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="local_y")]
        public Point_type_3d Local_y {
            get {
                return this.local_yField;
            }
            set {
                this.local_yField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ec_edge_list_item_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="ec_edge_list_item_type")]
    public class Ec_edge_list_item_type {
        
        private Ec_type edge_connectionField;
        
        private ushort edge_indexField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="edge_connection")]
        public Ec_type Edge_connection {
            get {
                return this.edge_connectionField;
            }
            set {
                this.edge_connectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="edge_index")]
        public ushort Edge_index {
            get {
                return this.edge_indexField;
            }
            set {
                this.edge_indexField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="dim_x_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="dim_x_type")]
    public class Dim_x_type {
        
        private double xField;
        
        private bool xFieldSpecified;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="x")]
        public double X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
                this.XSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool XSpecified {
            get {
                return this.xFieldSpecified;
            }
            set {
                this.xFieldSpecified = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="dim_y_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="dim_y_type")]
    public class Dim_y_type {
        
        private double yField;
        
        private bool yFieldSpecified;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="y")]
        public double Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
                this.YSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool YSpecified {
            get {
                return this.yFieldSpecified;
            }
            set {
                this.yFieldSpecified = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="simple_rigidity_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="simple_rigidity_type")]
    public class Simple_rigidity_type {
        
        private Stiff_base_type movField;
        
        private Stiff_base_type rotField;
        
        private Plasticity_type itemField;
        
        private ItemChoiceType2 itemElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="mov")]
        public Stiff_base_type Mov {
            get {
                return this.movField;
            }
            set {
                this.movField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="rot")]
        public Stiff_base_type Rot {
            get {
                return this.rotField;
            }
            set {
                this.rotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plastic_limit_forces", typeof(Plasticity_type))]
        [System.Xml.Serialization.XmlElementAttribute("plastic_limit_moments", typeof(Plasticity_type))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public Plasticity_type Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType2 ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }
}

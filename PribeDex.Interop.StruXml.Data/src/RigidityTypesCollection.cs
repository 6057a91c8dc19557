namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="point_support_type")]
    public class Point_support_type {
        private object itemField;
        
        private Point_type_3d positionField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("group", typeof(Support_rigidity_data_typeGroup))]
        [System.Xml.Serialization.XmlElementAttribute("directed", typeof(Support_rigidity_data_typeDirected))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="line_support_type")]
    public class Line_support_type {
        private object itemField;
        
        private Edge_type edgeField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("group", typeof(Support_rigidity_data_typeGroup))]
        [System.Xml.Serialization.XmlElementAttribute("directed", typeof(Support_rigidity_data_typeDirected))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("edge")]
        public Edge_type Edge {
            get {
                return this.edgeField;
            }
            set {
                this.edgeField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="support_rigidity_data_typeGroup")]
    public class Support_rigidity_data_typeGroup {
        private Point_type_3d local_xField;
        
        private Point_type_3d local_yField;
        
        private object[] itemsField;
        
        private ItemsChoiceType5[] itemsElementNameField;
        
        private Detach_type detachField;
        
        public Support_rigidity_data_typeGroup() {
            this.detachField = Detach_type.Item;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_x")]
        public Point_type_3d Local_x {
            get {
                return this.local_xField;
            }
            set {
                this.local_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_y")]
        public Point_type_3d Local_y {
            get {
                return this.local_yField;
            }
            set {
                this.local_yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rigidity", typeof(Rigidity_data_type2))]
        [System.Xml.Serialization.XmlElementAttribute("rigidity_group", typeof(Rigidity_group_type2))]
        [System.Xml.Serialization.XmlElementAttribute("reference_guid", typeof(Reference_type))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType5[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("detach")]
        [System.ComponentModel.DefaultValueAttribute(Detach_type.Item)]
        public Detach_type Detach {
            get {
                return this.detachField;
            }
            set {
                this.detachField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="support_rigidity_data_typeDirected")]
    public class Support_rigidity_data_typeDirected {
        private Point_type_3d directionField;
        
        private object[] itemsField;
        
        private ItemsChoiceType4[] itemsElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public Point_type_3d Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("spring_stiff", typeof(Stiff_base_type))]
        [System.Xml.Serialization.XmlElementAttribute("rotspring_stiff", typeof(Stiff_base_type))]
        [System.Xml.Serialization.XmlElementAttribute("spring_slip_line", typeof(Plasticity_type))]
        [System.Xml.Serialization.XmlElementAttribute("rotspring_slip_line", typeof(Plasticity_type))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType4[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="rigidity_data_type0")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Rigidity_data_type2))]
    public class Rigidity_data_type0 {
        private Stiffness_type motionsField;
        
        private Plasticity_type_3d plastic_limit_forcesField;
        
        [System.Xml.Serialization.XmlElementAttribute("motions")]
        public Stiffness_type Motions {
            get {
                return this.motionsField;
            }
            set {
                this.motionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plastic_limit_forces")]
        public Plasticity_type_3d Plastic_limit_forces {
            get {
                return this.plastic_limit_forcesField;
            }
            set {
                this.plastic_limit_forcesField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="rigidity_data_type2")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Rigidity_data_type3))]
    public class Rigidity_data_type2 : Rigidity_data_type0 {
        private Stiffness_type rotationsField;
        
        private Plasticity_type_3d plastic_limit_momentsField;
        
        private Detach_type detachField;
        
        public Rigidity_data_type2() {
            this.detachField = Detach_type.Item;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("rotations")]
        public Stiffness_type Rotations {
            get {
                return this.rotationsField;
            }
            set {
                this.rotationsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plastic_limit_moments")]
        public Plasticity_type_3d Plastic_limit_moments {
            get {
                return this.plastic_limit_momentsField;
            }
            set {
                this.plastic_limit_momentsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("detach")]
        [System.ComponentModel.DefaultValueAttribute(Detach_type.Item)]
        public Detach_type Detach {
            get {
                return this.detachField;
            }
            set {
                this.detachField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="rigidity_data_type3")]
    public class Rigidity_data_type3 : Rigidity_data_type2 {
        private double frictionField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("friction")]
        public double Friction {
            get {
                return this.frictionField;
            }
            set {
                this.frictionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="rigidity_group_type2")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Rigidity_group_type3))]
    public class Rigidity_group_type2 {
        private System.Collections.Generic.List<Stiffness_record> springsField;
        
        private System.Collections.Generic.List<Plasticity3d_record> plastic_limitsField;
        
        [System.Xml.Serialization.XmlElementAttribute("springs")]
        public System.Collections.Generic.List<Stiffness_record> Springs {
            get {
                return this.springsField;
            }
            set {
                this.springsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("plastic_limits")]
        public System.Collections.Generic.List<Plasticity3d_record> Plastic_limits {
            get {
                return this.plastic_limitsField;
            }
            set {
                this.plastic_limitsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="rigidity_group_type3")]
    public class Rigidity_group_type3 : Rigidity_group_type2 {
        private double frictionField;
        
        private Detach_type detachField;
        
        public Rigidity_group_type3() {
            this.detachField = Detach_type.Item;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("friction")]
        public double Friction {
            get {
                return this.frictionField;
            }
            set {
                this.frictionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("detach")]
        [System.ComponentModel.DefaultValueAttribute(Detach_type.Item)]
        public Detach_type Detach {
            get {
                return this.detachField;
            }
            set {
                this.detachField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="rigidity_datalib_type2")]
    public class Rigidity_datalib_type2 {
        private object itemField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("rigidity", typeof(Rigidity_data_type2))]
        [System.Xml.Serialization.XmlElementAttribute("rigidity_group", typeof(Rigidity_group_type2))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="rigidity_datalib_type3")]
    public class Rigidity_datalib_type3 {
        private object itemField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("rigidity", typeof(Rigidity_data_type3))]
        [System.Xml.Serialization.XmlElementAttribute("rigidity_group", typeof(Rigidity_group_type3))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="stiffness_type")]
    public class Stiffness_type {
        private double x_negField;
        
        private double x_posField;
        
        private double y_negField;
        
        private double y_posField;
        
        private double z_negField;
        
        private double z_posField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("x_neg")]
        public double X_neg {
            get {
                return this.x_negField;
            }
            set {
                this.x_negField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("x_pos")]
        public double X_pos {
            get {
                return this.x_posField;
            }
            set {
                this.x_posField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("y_neg")]
        public double Y_neg {
            get {
                return this.y_negField;
            }
            set {
                this.y_negField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("y_pos")]
        public double Y_pos {
            get {
                return this.y_posField;
            }
            set {
                this.y_posField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("z_neg")]
        public double Z_neg {
            get {
                return this.z_negField;
            }
            set {
                this.z_negField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("z_pos")]
        public double Z_pos {
            get {
                return this.z_posField;
            }
            set {
                this.z_posField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="plasticity_type_3d")]
    public class Plasticity_type_3d {
        private double x_negField;
        
        private bool x_negFieldSpecified;
        
        private double x_posField;
        
        private bool x_posFieldSpecified;
        
        private double y_negField;
        
        private bool y_negFieldSpecified;
        
        private double y_posField;
        
        private bool y_posFieldSpecified;
        
        private double z_negField;
        
        private bool z_negFieldSpecified;
        
        private double z_posField;
        
        private bool z_posFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute("x_neg")]
        public double X_neg {
            get {
                return this.x_negField;
            }
            set {
                this.x_negField = value;
                this.X_negSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X_negSpecified {
            get {
                return this.x_negFieldSpecified;
            }
            set {
                this.x_negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("x_pos")]
        public double X_pos {
            get {
                return this.x_posField;
            }
            set {
                this.x_posField = value;
                this.X_posSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool X_posSpecified {
            get {
                return this.x_posFieldSpecified;
            }
            set {
                this.x_posFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("y_neg")]
        public double Y_neg {
            get {
                return this.y_negField;
            }
            set {
                this.y_negField = value;
                this.Y_negSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Y_negSpecified {
            get {
                return this.y_negFieldSpecified;
            }
            set {
                this.y_negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("y_pos")]
        public double Y_pos {
            get {
                return this.y_posField;
            }
            set {
                this.y_posField = value;
                this.Y_posSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Y_posSpecified {
            get {
                return this.y_posFieldSpecified;
            }
            set {
                this.y_posFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("z_neg")]
        public double Z_neg {
            get {
                return this.z_negField;
            }
            set {
                this.z_negField = value;
                this.Z_negSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Z_negSpecified {
            get {
                return this.z_negFieldSpecified;
            }
            set {
                this.z_negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("z_pos")]
        public double Z_pos {
            get {
                return this.z_posField;
            }
            set {
                this.z_posField = value;
                this.Z_posSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Z_posSpecified {
            get {
                return this.z_posFieldSpecified;
            }
            set {
                this.z_posFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="plasticity_type")]
    public class Plasticity_type {
        private double negField;
        
        private bool negFieldSpecified;
        
        private double posField;
        
        private bool posFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute("neg")]
        public double Neg {
            get {
                return this.negField;
            }
            set {
                this.negField = value;
                this.NegSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NegSpecified {
            get {
                return this.negFieldSpecified;
            }
            set {
                this.negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("pos")]
        public double Pos {
            get {
                return this.posField;
            }
            set {
                this.posField = value;
                this.PosSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PosSpecified {
            get {
                return this.posFieldSpecified;
            }
            set {
                this.posFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="stiffness_record")]
    public class Stiffness_record {
        private double kx_negField;
        
        private double kx_posField;
        
        private double ky_negField;
        
        private double ky_posField;
        
        private double kz_negField;
        
        private double kz_posField;
        
        private double cx_negField;
        
        private double cx_posField;
        
        private double cy_negField;
        
        private double cy_posField;
        
        private double cz_negField;
        
        private double cz_posField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("kx_neg")]
        public double Kx_neg {
            get {
                return this.kx_negField;
            }
            set {
                this.kx_negField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("kx_pos")]
        public double Kx_pos {
            get {
                return this.kx_posField;
            }
            set {
                this.kx_posField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ky_neg")]
        public double Ky_neg {
            get {
                return this.ky_negField;
            }
            set {
                this.ky_negField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("ky_pos")]
        public double Ky_pos {
            get {
                return this.ky_posField;
            }
            set {
                this.ky_posField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("kz_neg")]
        public double Kz_neg {
            get {
                return this.kz_negField;
            }
            set {
                this.kz_negField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("kz_pos")]
        public double Kz_pos {
            get {
                return this.kz_posField;
            }
            set {
                this.kz_posField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("cx_neg")]
        public double Cx_neg {
            get {
                return this.cx_negField;
            }
            set {
                this.cx_negField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("cx_pos")]
        public double Cx_pos {
            get {
                return this.cx_posField;
            }
            set {
                this.cx_posField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("cy_neg")]
        public double Cy_neg {
            get {
                return this.cy_negField;
            }
            set {
                this.cy_negField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("cy_pos")]
        public double Cy_pos {
            get {
                return this.cy_posField;
            }
            set {
                this.cy_posField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("cz_neg")]
        public double Cz_neg {
            get {
                return this.cz_negField;
            }
            set {
                this.cz_negField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("cz_pos")]
        public double Cz_pos {
            get {
                return this.cz_posField;
            }
            set {
                this.cz_posField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="plasticity3d_record")]
    public class Plasticity3d_record : Plasticity3d_force_record {
        private double moment_x_negField;
        
        private bool moment_x_negFieldSpecified;
        
        private double moment_x_posField;
        
        private bool moment_x_posFieldSpecified;
        
        private double moment_y_negField;
        
        private bool moment_y_negFieldSpecified;
        
        private double moment_y_posField;
        
        private bool moment_y_posFieldSpecified;
        
        private double moment_z_negField;
        
        private bool moment_z_negFieldSpecified;
        
        private double moment_z_posField;
        
        private bool moment_z_posFieldSpecified;
        
        [System.Xml.Serialization.XmlAttributeAttribute("moment_x_neg")]
        public double Moment_x_neg {
            get {
                return this.moment_x_negField;
            }
            set {
                this.moment_x_negField = value;
                this.Moment_x_negSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Moment_x_negSpecified {
            get {
                return this.moment_x_negFieldSpecified;
            }
            set {
                this.moment_x_negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("moment_x_pos")]
        public double Moment_x_pos {
            get {
                return this.moment_x_posField;
            }
            set {
                this.moment_x_posField = value;
                this.Moment_x_posSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Moment_x_posSpecified {
            get {
                return this.moment_x_posFieldSpecified;
            }
            set {
                this.moment_x_posFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("moment_y_neg")]
        public double Moment_y_neg {
            get {
                return this.moment_y_negField;
            }
            set {
                this.moment_y_negField = value;
                this.Moment_y_negSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Moment_y_negSpecified {
            get {
                return this.moment_y_negFieldSpecified;
            }
            set {
                this.moment_y_negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("moment_y_pos")]
        public double Moment_y_pos {
            get {
                return this.moment_y_posField;
            }
            set {
                this.moment_y_posField = value;
                this.Moment_y_posSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Moment_y_posSpecified {
            get {
                return this.moment_y_posFieldSpecified;
            }
            set {
                this.moment_y_posFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("moment_z_neg")]
        public double Moment_z_neg {
            get {
                return this.moment_z_negField;
            }
            set {
                this.moment_z_negField = value;
                this.Moment_z_negSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Moment_z_negSpecified {
            get {
                return this.moment_z_negFieldSpecified;
            }
            set {
                this.moment_z_negFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("moment_z_pos")]
        public double Moment_z_pos {
            get {
                return this.moment_z_posField;
            }
            set {
                this.moment_z_posField = value;
                this.Moment_z_posSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Moment_z_posSpecified {
            get {
                return this.moment_z_posFieldSpecified;
            }
            set {
                this.moment_z_posFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="reference_type")]
    public class Reference_type {
        private string guidField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ec_type")]
    public class Ec_type {
        private object[] itemsField;
        
        private ItemsChoiceType[] itemsElementNameField;
        
        private string guidField;
        
        private string nameField;
        
        private bool moving_localField;
        
        private bool joined_start_pointField;
        
        private bool joined_end_pointField;
        
        [System.Xml.Serialization.XmlElementAttribute("rigidity_data", typeof(Rigidity_data_type3))]
        [System.Xml.Serialization.XmlElementAttribute("rigidity_group", typeof(Rigidity_group_type3))]
        [System.Xml.Serialization.XmlElementAttribute("predefined_rigidity", typeof(Reference_type))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("moving_local")]
        public bool Moving_local {
            get {
                return this.moving_localField;
            }
            set {
                this.moving_localField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("joined_start_point")]
        public bool Joined_start_point {
            get {
                return this.joined_start_pointField;
            }
            set {
                this.joined_start_pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("joined_end_point")]
        public bool Joined_end_point {
            get {
                return this.joined_end_pointField;
            }
            set {
                this.joined_end_pointField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="connected_points_type")]
    public class Connected_points_type {
        private System.Collections.Generic.List<Point_type_3d> pointField;
        
        private Point_type_3d local_xField;
        
        private Point_type_3d local_yField;
        
        private object[] itemsField;
        
        private ItemsChoiceType7[] itemsElementNameField;
        
        private System.Collections.Generic.List<Reference_type> refField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("point")]
        public System.Collections.Generic.List<Point_type_3d> Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_x")]
        public Point_type_3d Local_x {
            get {
                return this.local_xField;
            }
            set {
                this.local_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local_y")]
        public Point_type_3d Local_y {
            get {
                return this.local_yField;
            }
            set {
                this.local_yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reference", typeof(Reference_type))]
        [System.Xml.Serialization.XmlElementAttribute("rigidity", typeof(Rigidity_data_type2))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemsElementName")]
        public object[] Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemsChoiceType7[] ItemsElementName {
            get {
                return this.itemsElementNameField;
            }
            set {
                this.itemsElementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ref")]
        public System.Collections.Generic.List<Reference_type> Ref {
            get {
                return this.refField;
            }
            set {
                this.refField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="surface_support_type")]
    public class Surface_support_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="stiffness_point_type")]
    public class Stiffness_point_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="connected_lines_type")]
    public class Connected_lines_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="surface_connection_type")]
    public class Surface_connection_type {
    }
}

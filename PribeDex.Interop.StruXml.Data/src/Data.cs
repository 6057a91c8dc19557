namespace PribeDex.Interop.StruXml.Data {

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(Namespace = "urn:pribedex", TypeName = "dimarc_type")]
    [System.Xml.Serialization.XmlRoot("dimarc_type", Namespace = "urn:pribedex", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class Dimarc_type {

        private Fdarc3_type arcField;

        private Point_type_3d positionField;

        private Dimdimline_type dimension_lineField;

        private Extline_type extension_lineField;

        private Arrow_type arrowField;

        private Dimtext_font_type fontField;

        private Dimtext_type textField;

        private string guidField;

        private string layerField;

        private string colourField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlElement("arc")]
        public Fdarc3_type Arc {
            get {
                return this.arcField;
            }
            set {
                this.arcField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("extension_line")]
        public Extline_type Extension_line {
            get {
                return this.extension_lineField;
            }
            set {
                this.extension_lineField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("font")]
        public Dimtext_font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("text")]
        public Dimtext_type Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="layer")]
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        public string Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="colour")]
        [System.ComponentModel.DefaultValueAttribute("000000")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }

        public Dimarc_type() {
            this.layerField = "DIM";
            this.colourField = "000000";
        }
    }

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(Namespace = "urn:pribedex", TypeName = "dimline_type")]
    [System.Xml.Serialization.XmlRoot("dimline_type", Namespace = "urn:pribedex", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class Dimline_type {

        private System.Collections.Generic.List<Point_type_3d> pointField;

        private Point_type_3d positionField;

        private Point_type_3d plane_xField;

        private Point_type_3d plane_yField;

        private Dimdimline_type dimension_lineField;

        private Extline_type extension_lineField;

        private Arrow_type arrowField;

        private Dimtext_font_type fontField;

        private System.Collections.Generic.List<Dimtext_type> textField;

        private string guidField;

        private bool dynamicField;

        private string layerField;

        private string colourField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlElement("point")]
        public System.Collections.Generic.List<Point_type_3d> Point {
            get {
                return this.pointField;
            }
            set {
                this.pointField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("plane_x")]
        public Point_type_3d Plane_x {
            get {
                return this.plane_xField;
            }
            set {
                this.plane_xField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("plane_y")]
        public Point_type_3d Plane_y {
            get {
                return this.plane_yField;
            }
            set {
                this.plane_yField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("extension_line")]
        public Extline_type Extension_line {
            get {
                return this.extension_lineField;
            }
            set {
                this.extension_lineField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("font")]
        public Dimtext_font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("text")]
        public System.Collections.Generic.List<Dimtext_type> Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="dynamic")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Dynamic {
            get {
                return this.dynamicField;
            }
            set {
                this.dynamicField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="layer")]
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        public string Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="colour")]
        [System.ComponentModel.DefaultValueAttribute("000000")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }

        public Dimline_type() {
            this.dynamicField = false;
            this.layerField = "DIM";
            this.colourField = "000000";
        }
    }

    // Definition av armeringselement för stämpning
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "punching_reinforcement_typeBended_bar")]
    [System.Xml.Serialization.XmlRoot("punching_reinforcement_typeBended_bar")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    public class Punching_reinforcement_typeBended_bar {

        private Point_type_3d local_centerField;

        private Rf_wire_type wireField;

        private double tip_sections_lengthField;

        private double middle_sections_lengthField;

        private double heightField;

        private double angleField;

        private Direction_type directionField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlElement("local_center")]
        public Point_type_3d Local_center {
            get {
                return this.local_centerField;
            }
            set {
                this.local_centerField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("wire")]
        public Rf_wire_type Wire {
            get {
                return this.wireField;
            }
            set {
                this.wireField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="tip_sections_length")]
        public double Tip_sections_length {
            get {
                return this.tip_sections_lengthField;
            }
            set {
                this.tip_sections_lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="middle_sections_length")]
        public double Middle_sections_length {
            get {
                return this.middle_sections_lengthField;
            }
            set {
                this.middle_sections_lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="height")]
        public double Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="angle")]
        public double Angle {
            get {
                return this.angleField;
            }
            set {
                this.angleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="direction")]
        public Direction_type Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(Namespace = "urn:pribedex", TypeName = "rf_wire_type")]
    [System.Xml.Serialization.XmlRoot("rf_wire_type", Namespace = "urn:pribedex", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    public class Rf_wire_type {

        private double diameterField;

        private string reinforcing_materialField;

        private Wire_profile_type profileField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Rf_wire_type() {
            this.profileField = Wire_profile_type.Ribbed;
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="diameter")]
        public double Diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="reinforcing_material")]
        public string Reinforcing_material {
            get {
                return this.reinforcing_materialField;
            }
            set {
                this.reinforcing_materialField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="profile")]
        [System.ComponentModel.DefaultValueAttribute(Wire_profile_type.Ribbed)]
        public Wire_profile_type Profile {
            get {
                return this.profileField;
            }
            set {
                this.profileField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(Namespace = "urn:pribedex", TypeName = "shear_control_auto_type")]
    [System.Xml.Serialization.XmlRoot("shear_control_auto_type", Namespace = "urn:pribedex", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class Shear_control_auto_type {

        private string connected_structureField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlAttribute(AttributeName="connected_structure")]
        public string Connected_structure {
            get {
                return this.connected_structureField;
            }
            set {
                this.connected_structureField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "punching_reinforcement_typeOpen_stirrups")]
    [System.Xml.Serialization.XmlRoot("punching_reinforcement_typeOpen_stirrups")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    public class Punching_reinforcement_typeOpen_stirrups {

        private Rf_wire_type wireField;

        private Region_type regionField;

        private double widthField;

        private double lengthField;

        private double heightField;

        private double distance_xField;

        private double distance_yField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlElement("wire")]
        public Rf_wire_type Wire {
            get {
                return this.wireField;
            }
            set {
                this.wireField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("region")]
        public Region_type Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="width")]
        public double Width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="length")]
        public double Length {
            get {
                return this.lengthField;
            }
            set {
                this.lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="height")]
        public double Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="distance_x")]
        public double Distance_x {
            get {
                return this.distance_xField;
            }
            set {
                this.distance_xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="distance_y")]
        public double Distance_y {
            get {
                return this.distance_yField;
            }
            set {
                this.distance_yField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "punching_reinforcement_typeReinforcing_ringAuxiliary_reinforcement")]
    [System.Xml.Serialization.XmlRoot("punching_reinforcement_typeReinforcing_ringAuxiliary_reinforcement")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    public class Punching_reinforcement_typeReinforcing_ringAuxiliary_reinforcement {

        private Rf_wire_type wireField;

        private double inner_radiusField;

        private double overlapField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlElement("wire")]
        public Rf_wire_type Wire {
            get {
                return this.wireField;
            }
            set {
                this.wireField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="inner_radius")]
        public double Inner_radius {
            get {
                return this.inner_radiusField;
            }
            set {
                this.inner_radiusField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="overlap")]
        public double Overlap {
            get {
                return this.overlapField;
            }
            set {
                this.overlapField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    // Definition av armeringselement för stämpning
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "punching_reinforcement_typeReinforcing_ring")]
    [System.Xml.Serialization.XmlRoot("punching_reinforcement_typeReinforcing_ring")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    public class Punching_reinforcement_typeReinforcing_ring {

        private Punching_reinforcement_typeReinforcing_ringAuxiliary_reinforcement auxiliary_reinforcementField;

        private Punching_reinforcement_typeReinforcing_ringStirrups stirrupsField;

        [System.Xml.Serialization.XmlElement("auxiliary_reinforcement")]
        public Punching_reinforcement_typeReinforcing_ringAuxiliary_reinforcement Auxiliary_reinforcement {
            get {
                return this.auxiliary_reinforcementField;
            }
            set {
                this.auxiliary_reinforcementField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("stirrups")]
        public Punching_reinforcement_typeReinforcing_ringStirrups Stirrups {
            get {
                return this.stirrupsField;
            }
            set {
                this.stirrupsField = value;
            }
        }
    }

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(Namespace = "urn:pribedex", TypeName = "noshear_region_type")]
    [System.Xml.Serialization.XmlRoot("noshear_region_type", Namespace = "urn:pribedex", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    public class Noshear_region_type {

        private object itemField;

        private string base_plateField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Noshear_region_type() {
            this.hash_order_idField = "-1";
        }

        [System.Xml.Serialization.XmlElement("automatic", typeof(Noshear_auto_type))]
        [System.Xml.Serialization.XmlElement("contour", typeof(Contour_type))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="base_plate")]
        public string Base_plate {
            get {
                return this.base_plateField;
            }
            set {
                this.base_plateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(DataType="integer", AttributeName="hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this.hash_order_idField;
            }
            set {
                this.hash_order_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(Namespace = "urn:pribedex", TypeName = "noshear_auto_type")]
    [System.Xml.Serialization.XmlRoot("noshear_auto_type", Namespace = "urn:pribedex", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    public class Noshear_auto_type {

        private string connected_structureField;

        private double factorField;

        private bool inactiveField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Noshear_auto_type() {
            this.inactiveField = false;
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="connected_structure")]
        public string Connected_structure {
            get {
                return this.connected_structureField;
            }
            set {
                this.connected_structureField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="factor")]
        public double Factor {
            get {
                return this.factorField;
            }
            set {
                this.factorField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="inactive")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Inactive {
            get {
                return this.inactiveField;
            }
            set {
                this.inactiveField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(Namespace = "urn:pribedex", TypeName = "psh_data")]
    [System.Xml.Serialization.XmlRoot("psh_data", Namespace = "urn:pribedex", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    public class Psh_data {

        private double diameterField;

        private double cdField;

        private int n_x_dirField;

        private int n_y_dirField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlAttribute(AttributeName="diameter")]
        public double Diameter {
            get {
                return this.diameterField;
            }
            set {
                this.diameterField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="cd")]
        public double Cd {
            get {
                return this.cdField;
            }
            set {
                this.cdField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="n_x_dir")]
        public int N_x_dir {
            get {
                return this.n_x_dirField;
            }
            set {
                this.n_x_dirField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="n_y_dir")]
        public int N_y_dir {
            get {
                return this.n_y_dirField;
            }
            set {
                this.n_y_dirField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    // Definition av armeringselement för stämpning
    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(Namespace = "urn:pribedex", TypeName = "punching_reinforcement_type")]
    [System.Xml.Serialization.XmlRoot("punching_reinforcement_type", Namespace = "urn:pribedex", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    public class Punching_reinforcement_type {

        private Guid_list_type base_shellField;

        private Guid_list_type punching_areaField;

        private object itemField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Punching_reinforcement_type() {
            this.hash_order_idField = "-1";
        }

        [System.Xml.Serialization.XmlElement("base_shell")]
        public Guid_list_type Base_shell {
            get {
                return this.base_shellField;
            }
            set {
                this.base_shellField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("punching_area")]
        public Guid_list_type Punching_area {
            get {
                return this.punching_areaField;
            }
            set {
                this.punching_areaField = value;
            }
        }

        [System.Xml.Serialization.XmlElement("bended_bar", typeof(Punching_reinforcement_typeBended_bar))]
        [System.Xml.Serialization.XmlElement("open_stirrups", typeof(Punching_reinforcement_typeOpen_stirrups))]
        [System.Xml.Serialization.XmlElement("reinforcing_ring", typeof(Punching_reinforcement_typeReinforcing_ring))]
        [System.Xml.Serialization.XmlElement("stud_rails", typeof(Punching_reinforcement_typeStud_rails))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(DataType="integer", AttributeName="hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this.hash_order_idField;
            }
            set {
                this.hash_order_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [System.Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.Xml.Serialization.XmlType(Namespace = "urn:pribedex", TypeName = "shear_control_region_type")]
    [System.Xml.Serialization.XmlRoot("shear_control_region_type", Namespace = "urn:pribedex", IsNullable = true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    public class Shear_control_region_type {

        private object itemField;

        private string base_plateField;

        private bool ignore_shear_checkField;

        private double xField;

        private double physical_extensionField;

        private bool physical_extensionFieldSpecified;

        private bool reduce_shear_forcesField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Shear_control_region_type() {
            this.hash_order_idField = "-1";
        }

        [System.Xml.Serialization.XmlElement("automatic", typeof(Shear_control_auto_type))]
        [System.Xml.Serialization.XmlElement("contour", typeof(Contour_type))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="base_plate")]
        public string Base_plate {
            get {
                return this.base_plateField;
            }
            set {
                this.base_plateField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="ignore_shear_check")]
        public bool Ignore_shear_check {
            get {
                return this.ignore_shear_checkField;
            }
            set {
                this.ignore_shear_checkField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="x")]
        public double X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="physical_extension")]
        public double Physical_extension {
            get {
                return this.physical_extensionField;
            }
            set {
                this.physical_extensionField = value;
                this.Physical_extensionSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Physical_extensionSpecified {
            get {
                return this.physical_extensionFieldSpecified;
            }
            set {
                this.physical_extensionFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="reduce_shear_forces")]
        public bool Reduce_shear_forces {
            get {
                return this.reduce_shear_forcesField;
            }
            set {
                this.reduce_shear_forcesField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(AttributeName="action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }

        [System.Xml.Serialization.XmlAttribute(DataType="integer", AttributeName="hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this.hash_order_idField;
            }
            set {
                this.hash_order_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttribute()]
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

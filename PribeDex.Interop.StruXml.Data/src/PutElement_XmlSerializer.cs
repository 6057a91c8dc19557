namespace PribeDex.Interop.StruXml.Data {
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="panel_typeInternal_panels")]
    [System.Xml.Serialization.XmlRootAttribute("panel_typeInternal_panels")]
    public class Panel_typeInternal_panels {
        
        private System.Collections.Generic.List<Internal_panel_type> itemField;
        
        private int stageField;
        
        private string end_stageField;
        
        public Panel_typeInternal_panels() {
            this.stageField = 1;
            this.end_stageField = "last_stage";
        }
        
        [System.Xml.Serialization.XmlElementAttribute("item")]
        public System.Collections.Generic.List<Internal_panel_type> Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="stage")]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int Stage {
            get {
                return this.stageField;
            }
            set {
                this.stageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="end_stage")]
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        public string End_stage {
            get {
                return this.end_stageField;
            }
            set {
                this.end_stageField = value;
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="panel_typeTimber_application_data")]
    [System.Xml.Serialization.XmlRootAttribute("panel_typeTimber_application_data")]
    public class Panel_typeTimber_application_data {
        
        private Timber_factors_type factorsField;
        
        private string panel_typeField;
        
        private bool shear_couplingField;
        
        private bool glued_narrow_sidesField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Panel_typeTimber_application_data() {
            this.shear_couplingField = true;
            this.glued_narrow_sidesField = true;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="factors")]
        public Timber_factors_type Factors {
            get {
                return this.factorsField;
            }
            set {
                this.factorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="panel_type")]
        public string Panel_type {
            get {
                return this.panel_typeField;
            }
            set {
                this.panel_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="shear_coupling")]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Shear_coupling {
            get {
                return this.shear_couplingField;
            }
            set {
                this.shear_couplingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="glued_narrow_sides")]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Glued_narrow_sides {
            get {
                return this.glued_narrow_sidesField;
            }
            set {
                this.glued_narrow_sidesField = value;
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="surface_shear_rf_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="surface_shear_rf_type")]
    public class Surface_shear_rf_type {
        
        private Rf_wire_type wireField;
        
        private System.Collections.Generic.List<Region_type> regionField;
        
        private string base_shellField;
        
        private double space_xField;
        
        private double space_yField;
        
        private string colourField;
        
        private Ssrf_treatment created_byField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string hash_order_idField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Surface_shear_rf_type() {
            this.colourField = "7b7bcc";
            this.created_byField = Ssrf_treatment.Manual;
            this.hash_order_idField = "-1";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="wire")]
        public Rf_wire_type Wire {
            get {
                return this.wireField;
            }
            set {
                this.wireField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public System.Collections.Generic.List<Region_type> Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="base_shell")]
        public string Base_shell {
            get {
                return this.base_shellField;
            }
            set {
                this.base_shellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="space_x")]
        public double Space_x {
            get {
                return this.space_xField;
            }
            set {
                this.space_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="space_y")]
        public double Space_y {
            get {
                return this.space_yField;
            }
            set {
                this.space_yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="colour")]
        [System.ComponentModel.DefaultValueAttribute("7b7bcc")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="created_by")]
        [System.ComponentModel.DefaultValueAttribute(Ssrf_treatment.Manual)]
        public Ssrf_treatment Created_by {
            get {
                return this.created_byField;
            }
            set {
                this.created_byField = value;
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="dimtext_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="dimtext_type")]
    public class Dimtext_type {
        
        private Point_type_3d positionField;
        
        private Point_type_3d plane_xField;
        
        private Point_type_3d plane_yField;
        
        private double valueField;
        
        private string textField;
        
        private int decimalsField;
        
        private Lengthunit_type length_unitField;
        
        private Angleunit_type angle_unitField;
        
        private bool measurement_unitField;
        
        private string prefixField;
        
        private string suffixField;
        
        private string colourField;
        
        private Halign_type h_alignField;
        
        private Valign_type v_alignField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Dimtext_type() {
            this.decimalsField = 2;
            this.length_unitField = Lengthunit_type.M;
            this.angle_unitField = Angleunit_type.Rad;
            this.measurement_unitField = false;
            this.prefixField = "";
            this.suffixField = "";
            this.colourField = "000000";
            this.h_alignField = Halign_type.Centered;
            this.v_alignField = Valign_type.Above;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="plane_x")]
        public Point_type_3d Plane_x {
            get {
                return this.plane_xField;
            }
            set {
                this.plane_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="plane_y")]
        public Point_type_3d Plane_y {
            get {
                return this.plane_yField;
            }
            set {
                this.plane_yField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="value")]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="text")]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="decimals")]
        [System.ComponentModel.DefaultValueAttribute(2)]
        public int Decimals {
            get {
                return this.decimalsField;
            }
            set {
                this.decimalsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="length_unit")]
        [System.ComponentModel.DefaultValueAttribute(Lengthunit_type.M)]
        public Lengthunit_type Length_unit {
            get {
                return this.length_unitField;
            }
            set {
                this.length_unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="angle_unit")]
        [System.ComponentModel.DefaultValueAttribute(Angleunit_type.Rad)]
        public Angleunit_type Angle_unit {
            get {
                return this.angle_unitField;
            }
            set {
                this.angle_unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="measurement_unit")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Measurement_unit {
            get {
                return this.measurement_unitField;
            }
            set {
                this.measurement_unitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="prefix")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Prefix {
            get {
                return this.prefixField;
            }
            set {
                this.prefixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="suffix")]
        [System.ComponentModel.DefaultValueAttribute("")]
        public string Suffix {
            get {
                return this.suffixField;
            }
            set {
                this.suffixField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="colour")]
        [System.ComponentModel.DefaultValueAttribute("000000")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="h_align")]
        [System.ComponentModel.DefaultValueAttribute(Halign_type.Centered)]
        public Halign_type H_align {
            get {
                return this.h_alignField;
            }
            set {
                this.h_alignField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="v_align")]
        [System.ComponentModel.DefaultValueAttribute(Valign_type.Above)]
        public Valign_type V_align {
            get {
                return this.v_alignField;
            }
            set {
                this.v_alignField = value;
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="line_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="line_type")]
    public class Line_type {
        
        private Point_type_3d startField;
        
        private Point_type_3d endField;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="start")]
        public Point_type_3d Start {
            get {
                return this.startField;
            }
            set {
                this.startField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="end")]
        public Point_type_3d End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
    }

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="dimangle_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="dimangle_type")]
    public class Dimangle_type {
        
        private Fdarc3_type arcField;
        
        private Point_type_3d baseField;
        
        private Line_type line1Field;
        
        private Line_type line2Field;
        
        private Dimdimline_type dimension_lineField;
        
        private Extline_type extension_lineField;
        
        private Arrow_type arrowField;
        
        private Dimtext_font_type fontField;
        
        private Dimtext_type textField;
        
        private string guidField;
        
        private double betaField;
        
        private double rs1Field;
        
        private double re1Field;
        
        private double rs2Field;
        
        private double re2Field;
        
        private string layerField;
        
        private string colourField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Dimangle_type() {
            this.layerField = "DIM";
            this.colourField = "000000";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="arc")]
        public Fdarc3_type Arc {
            get {
                return this.arcField;
            }
            set {
                this.arcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="base")]
        public Point_type_3d Base {
            get {
                return this.baseField;
            }
            set {
                this.baseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="line1")]
        public Line_type Line1 {
            get {
                return this.line1Field;
            }
            set {
                this.line1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="line2")]
        public Line_type Line2 {
            get {
                return this.line2Field;
            }
            set {
                this.line2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="extension_line")]
        public Extline_type Extension_line {
            get {
                return this.extension_lineField;
            }
            set {
                this.extension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="font")]
        public Dimtext_font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="text")]
        public Dimtext_type Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="beta")]
        public double Beta {
            get {
                return this.betaField;
            }
            set {
                this.betaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="rs1")]
        public double Rs1 {
            get {
                return this.rs1Field;
            }
            set {
                this.rs1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="re1")]
        public double Re1 {
            get {
                return this.re1Field;
            }
            set {
                this.re1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="rs2")]
        public double Rs2 {
            get {
                return this.rs2Field;
            }
            set {
                this.rs2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="re2")]
        public double Re2 {
            get {
                return this.re2Field;
            }
            set {
                this.re2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="layer")]
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        public string Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="colour")]
        [System.ComponentModel.DefaultValueAttribute("000000")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="fdarc3_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="fdarc3_type")]
    public class Fdarc3_type {
        
        private Point_type_3d centreField;
        
        private Point_type_3d local_xField;
        
        private Point_type_3d local_yField;
        
        private double radiusField;
        
        private double start_angleField;
        
        private double end_angleField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="radius")]
        public double Radius {
            get {
                return this.radiusField;
            }
            set {
                this.radiusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="start_angle")]
        public double Start_angle {
            get {
                return this.start_angleField;
            }
            set {
                this.start_angleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="end_angle")]
        public double End_angle {
            get {
                return this.end_angleField;
            }
            set {
                this.end_angleField = value;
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="dimdimline_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="dimdimline_type")]
    public class Dimdimline_type {
        
        private double extension_aField;
        
        private double penwidthField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Dimdimline_type() {
            this.extension_aField = 0.005D;
            this.penwidthField = 0.00018D;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="extension_a")]
        [System.ComponentModel.DefaultValueAttribute(0.005D)]
        public double Extension_a {
            get {
                return this.extension_aField;
            }
            set {
                this.extension_aField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="penwidth")]
        [System.ComponentModel.DefaultValueAttribute(0.00018D)]
        public double Penwidth {
            get {
                return this.penwidthField;
            }
            set {
                this.penwidthField = value;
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="extline_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="extline_type")]
    public class Extline_type {
        
        private bool linesField;
        
        private bool base_point_on_dimension_lineField;
        
        private double extension_aField;
        
        private double extension_bField;
        
        private double offset_cField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Extline_type() {
            this.linesField = true;
            this.base_point_on_dimension_lineField = false;
            this.extension_aField = 0D;
            this.extension_bField = 0D;
            this.offset_cField = 0D;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="lines")]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool Lines {
            get {
                return this.linesField;
            }
            set {
                this.linesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="base_point_on_dimension_line")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Base_point_on_dimension_line {
            get {
                return this.base_point_on_dimension_lineField;
            }
            set {
                this.base_point_on_dimension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="extension_a")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double Extension_a {
            get {
                return this.extension_aField;
            }
            set {
                this.extension_aField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="extension_b")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double Extension_b {
            get {
                return this.extension_bField;
            }
            set {
                this.extension_bField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="offset_c")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double Offset_c {
            get {
                return this.offset_cField;
            }
            set {
                this.offset_cField = value;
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="arrow_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="arrow_type")]
    public class Arrow_type {
        
        private Arrowtype_type typeField;
        
        private double sizeField;
        
        private double penwidthField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Arrow_type() {
            this.typeField = Arrowtype_type.Tick;
            this.sizeField = 0.005D;
            this.penwidthField = 0.00018D;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
        [System.ComponentModel.DefaultValueAttribute(Arrowtype_type.Tick)]
        public Arrowtype_type Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="size")]
        [System.ComponentModel.DefaultValueAttribute(0.005D)]
        public double Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="penwidth")]
        [System.ComponentModel.DefaultValueAttribute(0.00018D)]
        public double Penwidth {
            get {
                return this.penwidthField;
            }
            set {
                this.penwidthField = value;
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
    
    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="dimradius_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="dimradius_type")]
    public class Dimradius_type {
        
        private Fdarc3_type arcField;
        
        private Point_type_3d positionField;
        
        private Dimdimline_type dimension_lineField;
        
        private Arrow_type arrowField;
        
        private Dimtext_font_type fontField;
        
        private Dimtext_type textField;
        
        private string guidField;
        
        private string layerField;
        
        private string colourField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Dimradius_type() {
            this.layerField = "DIM";
            this.colourField = "000000";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="arc")]
        public Fdarc3_type Arc {
            get {
                return this.arcField;
            }
            set {
                this.arcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="font")]
        public Dimtext_font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="text")]
        public Dimtext_type Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="layer")]
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        public string Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="colour")]
        [System.ComponentModel.DefaultValueAttribute("000000")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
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

    [System.Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="dimdiam_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="dimdiam_type")]
    public class Dimdiam_type {
        
        private Fdarc3_type arcField;
        
        private Point_type_3d positionField;
        
        private Dimdimline_type dimension_lineField;
        
        private Arrow_type arrowField;
        
        private Dimtext_font_type fontField;

        private Dimtext_type textField;
        
        private string guidField;
        
        private string layerField;
        
        private string colourField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Dimdiam_type() {
            this.layerField = "DIM";
            this.colourField = "000000";
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="arc")]
        public Fdarc3_type Arc {
            get {
                return this.arcField;
            }
            set {
                this.arcField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="position")]
        public Point_type_3d Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="dimension_line")]
        public Dimdimline_type Dimension_line {
            get {
                return this.dimension_lineField;
            }
            set {
                this.dimension_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="arrow")]
        public Arrow_type Arrow {
            get {
                return this.arrowField;
            }
            set {
                this.arrowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="font")]
        public Dimtext_font_type Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="text")]
        public Dimtext_type Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="layer")]
        [System.ComponentModel.DefaultValueAttribute("DIM")]
        public string Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="colour")]
        [System.ComponentModel.DefaultValueAttribute("000000")]
        public string Colour {
            get {
                return this.colourField;
            }
            set {
                this.colourField = value;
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

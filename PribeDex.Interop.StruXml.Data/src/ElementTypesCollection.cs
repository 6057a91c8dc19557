namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="bar_type")]
    public class Bar_type {
        private System.Collections.Generic.List<object> itemsField;
        
        private Simple_truss_chr_type truss_behaviourField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        private Beamtype typeField;
        
        private double maxforceField;
        
        private bool maxforceFieldSpecified;
        
        private double tensionField;
        
        private bool tensionFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute("bar_part", typeof(Bar_part_type))]
        public System.Collections.Generic.List<object> Items {
            get {
                return this.itemsField;
            }
            set {
                this.itemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("truss_behaviour")]
        public Simple_truss_chr_type Truss_behaviour {
            get {
                return this.truss_behaviourField;
            }
            set {
                this.truss_behaviourField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public Beamtype Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("maxforce")]
        public double Maxforce {
            get {
                return this.maxforceField;
            }
            set {
                this.maxforceField = value;
                this.MaxforceSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxforceSpecified {
            get {
                return this.maxforceFieldSpecified;
            }
            set {
                this.maxforceFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("tension")]
        public double Tension {
            get {
                return this.tensionField;
            }
            set {
                this.tensionField = value;
                this.TensionSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TensionSpecified {
            get {
                return this.tensionFieldSpecified;
            }
            set {
                this.tensionFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="bar_part_type")]
    public class Bar_part_type {
        private Edge_type curveField;
        
        private Point_type_3d localyField;
        
        private Eccentricity_type eccentricityField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        private string complex_materialField;
        
        private string complex_sectionField;
        
        private string complex_compositeField;
        
        [System.Xml.Serialization.XmlElementAttribute("curve")]
        public Edge_type Curve {
            get {
                return this.curveField;
            }
            set {
                this.curveField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("local-y")]
        public Point_type_3d Localy {
            get {
                return this.localyField;
            }
            set {
                this.localyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("eccentricity")]
        public Eccentricity_type Eccentricity {
            get {
                return this.eccentricityField;
            }
            set {
                this.eccentricityField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("complex_material")]
        public string Complex_material {
            get {
                return this.complex_materialField;
            }
            set {
                this.complex_materialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("complex_section")]
        public string Complex_section {
            get {
                return this.complex_sectionField;
            }
            set {
                this.complex_sectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("complex_composite")]
        public string Complex_composite {
            get {
                return this.complex_compositeField;
            }
            set {
                this.complex_compositeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="eccentricity_type")]
    public class Eccentricity_type {
        private System.Collections.Generic.List<Ecc_value_type> physicalField;
        
        [System.Xml.Serialization.XmlElementAttribute("physical")]
        public System.Collections.Generic.List<Ecc_value_type> Physical {
            get {
                return this.physicalField;
            }
            set {
                this.physicalField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ecc_value_type")]
    public class Ecc_value_type {
        private double yField;
        
        private double zField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("y")]
        public double Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="simple_truss_chr_type")]
    public class Simple_truss_chr_type {
        private Simple_truss_behaviour_type compressionField;
        
        private Simple_truss_behaviour_type tensionField;
        
        [System.Xml.Serialization.XmlElementAttribute("compression")]
        public Simple_truss_behaviour_type Compression {
            get {
                return this.compressionField;
            }
            set {
                this.compressionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tension")]
        public Simple_truss_behaviour_type Tension {
            get {
                return this.tensionField;
            }
            set {
                this.tensionField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="simple_truss_behaviour_type")]
    public class Simple_truss_behaviour_type {
        private object itemField;
        
        private ItemChoiceType itemElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("fixed_neg_capacity", typeof(Empty_type))]
        [System.Xml.Serialization.XmlElementAttribute("plastic", typeof(Truss_capacity_type))]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="truss_capacity_type")]
    public class Truss_capacity_type {
        private System.Collections.Generic.List<Truss_limit_type> limit_forceField;
        
        [System.Xml.Serialization.XmlElementAttribute("limit_force")]
        public System.Collections.Generic.List<Truss_limit_type> Limit_force {
            get {
                return this.limit_forceField;
            }
            set {
                this.limit_forceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="truss_limit_type")]
    public class Truss_limit_type {
        private double valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("value")]
        public double Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="panel_type")]
    public class Panel_type {
        private Region_type regionField;
        
        private Point_type_3d directionField;
        
        private Panel_typeInternal_panels internal_panelsField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        private string complex_materialField;
        
        private double thicknessField;
        
        private Ver_align alignmentField;
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("direction")]
        public Point_type_3d Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("internal_panels")]
        public Panel_typeInternal_panels Internal_panels {
            get {
                return this.internal_panelsField;
            }
            set {
                this.internal_panelsField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("complex_material")]
        public string Complex_material {
            get {
                return this.complex_materialField;
            }
            set {
                this.complex_materialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("thickness")]
        public double Thickness {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alignment")]
        public Ver_align Alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="internal_panel_type")]
    public class Internal_panel_type {
        private Region_type regionField;
        
        private string guidField;
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="cover_type")]
    public class Cover_type {
        private Region_type regionField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="section_type")]
    public class Section_type {
        private Region_group_type region_groupField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string nameField;
        
        private Sectiontype typeField;
        
        private Fd_mat_type fdmatField;
        
        private string fd_name_codeField;
        
        private string fd_name_typeField;
        
        private string fd_name_sizeField;
        
        [System.Xml.Serialization.XmlElementAttribute("region_group")]
        public Region_group_type Region_group {
            get {
                return this.region_groupField;
            }
            set {
                this.region_groupField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public Sectiontype Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fd-mat")]
        public Fd_mat_type Fdmat {
            get {
                return this.fdmatField;
            }
            set {
                this.fdmatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fd_name_code")]
        public string Fd_name_code {
            get {
                return this.fd_name_codeField;
            }
            set {
                this.fd_name_codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fd_name_type")]
        public string Fd_name_type {
            get {
                return this.fd_name_typeField;
            }
            set {
                this.fd_name_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fd_name_size")]
        public string Fd_name_size {
            get {
                return this.fd_name_sizeField;
            }
            set {
                this.fd_name_sizeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="complex_composite_type")]
    public class Complex_composite_type {
        private System.Collections.Generic.List<Composite_section_type> composite_sectionField;
        
        private string guidField;
        
        [System.Xml.Serialization.XmlElementAttribute("composite_section")]
        public System.Collections.Generic.List<Composite_section_type> Composite_section {
            get {
                return this.composite_sectionField;
            }
            set {
                this.composite_sectionField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="composite_section_type")]
    public class Composite_section_type {
        private string guidField;
        
        private double posField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("pos")]
        public double Pos {
            get {
                return this.posField;
            }
            set {
                this.posField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="composite_data")]
    public class Composite_data {
        private System.Collections.Generic.List<Composite_part_type> partField;
        
        private string guidField;
        
        [System.Xml.Serialization.XmlElementAttribute("part")]
        public System.Collections.Generic.List<Composite_part_type> Part {
            get {
                return this.partField;
            }
            set {
                this.partField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="composite_part_type")]
    public class Composite_part_type {
        private string sectionField;
        
        private string materialField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("section")]
        public string Section {
            get {
                return this.sectionField;
            }
            set {
                this.sectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("material")]
        public string Material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="material_typeSteel")]
    public class Material_typeSteel {
        private double fyk16Field;
        
        private double fyk40Field;
        
        private double fyk63Field;
        
        private double fyk80Field;
        
        private double fyk100Field;
        
        private double fyk150Field;
        
        private double fyk200Field;
        
        private double fyk250Field;
        
        private double fyk400Field;
        
        private double fuk3Field;
        
        private double fuk40Field;
        
        private double fuk100Field;
        
        private double fuk150Field;
        
        private double fuk250Field;
        
        private double fuk400Field;
        
        private double massField;
        
        private double ekField;
        
        private double nuField;
        
        private double alfaField;
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk16")]
        public double Fyk16 {
            get {
                return this.fyk16Field;
            }
            set {
                this.fyk16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk40")]
        public double Fyk40 {
            get {
                return this.fyk40Field;
            }
            set {
                this.fyk40Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk63")]
        public double Fyk63 {
            get {
                return this.fyk63Field;
            }
            set {
                this.fyk63Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk80")]
        public double Fyk80 {
            get {
                return this.fyk80Field;
            }
            set {
                this.fyk80Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk100")]
        public double Fyk100 {
            get {
                return this.fyk100Field;
            }
            set {
                this.fyk100Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk150")]
        public double Fyk150 {
            get {
                return this.fyk150Field;
            }
            set {
                this.fyk150Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk200")]
        public double Fyk200 {
            get {
                return this.fyk200Field;
            }
            set {
                this.fyk200Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk250")]
        public double Fyk250 {
            get {
                return this.fyk250Field;
            }
            set {
                this.fyk250Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fyk400")]
        public double Fyk400 {
            get {
                return this.fyk400Field;
            }
            set {
                this.fyk400Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fuk3")]
        public double Fuk3 {
            get {
                return this.fuk3Field;
            }
            set {
                this.fuk3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fuk40")]
        public double Fuk40 {
            get {
                return this.fuk40Field;
            }
            set {
                this.fuk40Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fuk100")]
        public double Fuk100 {
            get {
                return this.fuk100Field;
            }
            set {
                this.fuk100Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fuk150")]
        public double Fuk150 {
            get {
                return this.fuk150Field;
            }
            set {
                this.fuk150Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fuk250")]
        public double Fuk250 {
            get {
                return this.fuk250Field;
            }
            set {
                this.fuk250Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("fuk400")]
        public double Fuk400 {
            get {
                return this.fuk400Field;
            }
            set {
                this.fuk400Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("mass")]
        public double Mass {
            get {
                return this.massField;
            }
            set {
                this.massField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("Ek")]
        public double Ek {
            get {
                return this.ekField;
            }
            set {
                this.ekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("nu")]
        public double Nu {
            get {
                return this.nuField;
            }
            set {
                this.nuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("alfa")]
        public double Alfa {
            get {
                return this.alfaField;
            }
            set {
                this.alfaField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="shell_type")]
    public class Shell_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="material_typeStratum")]
    public class Material_typeStratum {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="complex_material_type")]
    public class Complex_material_type {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="optional_material_attribs")]
    public class Optional_material_attribs {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="tda_creep1")]
    public class Tda_creep1 {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="tda_creep2")]
    public class Tda_creep2 {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="tda_elasticity")]
    public class Tda_elasticity {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="tda_shrinkage")]
    public class Tda_shrinkage {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="timber_factors_type")]
    public class Timber_factors_type {
    }
}

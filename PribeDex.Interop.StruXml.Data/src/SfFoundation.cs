namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sffoundation_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="sffoundation_type")]
    public class Sffoundation_type {
        private Slab_part_type slab_partField;
        private Sffoundation_ref_type referable_partsField;
        private Foundation_insulation_type insulationField;
        private string guidField;
        private System.DateTime last_changeField;
        private Modification_type actionField;
        private string hash_order_idField;
        private string nameField;
        private double bedding_modulusField;
        private Slabfoundationsystems_type analythical_systemField;
        private uint fillmodeField;
        private uint fillcolorField;
        private double bedding_modulus_xField;
        private bool bedding_modulus_xFieldSpecified;
        private double bedding_modulus_yField;
        private bool bedding_modulus_yFieldSpecified;
        private int stageField;
        private string end_stageField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Sffoundation_type() {
            this.hash_order_idField = "-1";
            this.nameField = "F";
            this.bedding_modulusField = 10000D;
            this.analythical_systemField = Slabfoundationsystems_type.Surface_support_group;
            this.fillmodeField = ((uint)(1));
            this.fillcolorField = ((uint)(0));
            this.stageField = 1;
            this.end_stageField = "last_stage";
        }
        
        [System.Xml.Serialization.XmlElementAttribute("slab_part")]
        public Slab_part_type Slab_part {
            get {
                return this.slab_partField;
            }
            set {
                this.slab_partField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute("referable_parts")]
        public Sffoundation_ref_type Referable_parts {
            get {
                return this.referable_partsField;
            }
            set {
                this.referable_partsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("insulation")]
        public Foundation_insulation_type Insulation {
            get {
                return this.insulationField;
            }
            set {
                this.insulationField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        [System.ComponentModel.DefaultValueAttribute("F")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bedding_modulus")]
        [System.ComponentModel.DefaultValueAttribute(10000D)]
        public double Bedding_modulus {
            get {
                return this.bedding_modulusField;
            }
            set {
                this.bedding_modulusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="analythical_system")]
        [System.ComponentModel.DefaultValueAttribute(Slabfoundationsystems_type.Surface_support_group)]
        public Slabfoundationsystems_type Analythical_system {
            get {
                return this.analythical_systemField;
            }
            set {
                this.analythical_systemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fillmode")]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint Fillmode {
            get {
                return this.fillmodeField;
            }
            set {
                this.fillmodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fillcolor")]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "0")]
        public uint Fillcolor {
            get {
                return this.fillcolorField;
            }
            set {
                this.fillcolorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bedding_modulus_x")]
        public double Bedding_modulus_x {
            get {
                return this.bedding_modulus_xField;
            }
            set {
                this.bedding_modulus_xField = value;
                this.Bedding_modulus_xSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Bedding_modulus_xSpecified {
            get {
                return this.bedding_modulus_xFieldSpecified;
            }
            set {
                this.bedding_modulus_xFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bedding_modulus_y")]
        public double Bedding_modulus_y {
            get {
                return this.bedding_modulus_yField;
            }
            set {
                this.bedding_modulus_yField = value;
                this.Bedding_modulus_ySpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Bedding_modulus_ySpecified {
            get {
                return this.bedding_modulus_yFieldSpecified;
            }
            set {
                this.bedding_modulus_yFieldSpecified = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="foundation_insulation_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="foundation_insulation_type")]
    public class Foundation_insulation_type {
        private double e_modulusField;
        private double thicknessField;
        private double densityField;
        private double gamma_m_uField;
        private double gamma_m_uasField;
        private double limit_stressField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Foundation_insulation_type() {
            this.gamma_m_uField = 1.2D;
            this.gamma_m_uasField = 1D;
            this.limit_stressField = 1D;
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="e_modulus")]
        public double E_modulus {
            get {
                return this.e_modulusField;
            }
            set {
                this.e_modulusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="thickness")]
        public double Thickness {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="density")]
        public double Density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gamma_m_u")]
        [System.ComponentModel.DefaultValueAttribute(1.2D)]
        public double Gamma_m_u {
            get {
                return this.gamma_m_uField;
            }
            set {
                this.gamma_m_uField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gamma_m_uas")]
        [System.ComponentModel.DefaultValueAttribute(1D)]
        public double Gamma_m_uas {
            get {
                return this.gamma_m_uasField;
            }
            set {
                this.gamma_m_uasField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="limit_stress")]
        [System.ComponentModel.DefaultValueAttribute(1D)]
        public double Limit_stress {
            get {
                return this.limit_stressField;
            }
            set {
                this.limit_stressField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="lnfoundation_ref_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="lnfoundation_ref_type")]
    public class Lnfoundation_ref_type {
        private string ref_wallField;
        private string ref_slabField;
        private string ref_supportField;
        private int supports_stageField;
        private string supports_end_stageField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Lnfoundation_ref_type() {
            this.supports_stageField = 1;
            this.supports_end_stageField = "last_stage";
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ref_wall")]
        public string Ref_wall {
            get {
                return this.ref_wallField;
            }
            set {
                this.ref_wallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ref_slab")]
        public string Ref_slab {
            get {
                return this.ref_slabField;
            }
            set {
                this.ref_slabField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ref_support")]
        public string Ref_support {
            get {
                return this.ref_supportField;
            }
            set {
                this.ref_supportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="supports_stage")]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int Supports_stage {
            get {
                return this.supports_stageField;
            }
            set {
                this.supports_stageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="supports_end_stage")]
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        public string Supports_end_stage {
            get {
                return this.supports_end_stageField;
            }
            set {
                this.supports_end_stageField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="lnfoundation_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="lnfoundation_type")]
    public class Lnfoundation_type {
        private Bar_part_type bar_partField;
        private Lnfoundation_ref_type referable_partsField;
        private Foundation_insulation_type insulationField;
        private string guidField;
        private System.DateTime last_changeField;
        private Modification_type actionField;
        private string hash_order_idField;
        private string nameField;
        private double bedding_modulusField;
        private Foundationsystems_type analythical_systemField;
        private uint fillmodeField;
        private uint fillcolorField;
        private int stageField;
        private string end_stageField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Lnfoundation_type() {
            this.hash_order_idField = "-1";
            this.nameField = "F";
            this.bedding_modulusField = 10000D;
            this.analythical_systemField = Foundationsystems_type.Simple;
            this.fillmodeField = ((uint)(1));
            this.fillcolorField = ((uint)(0));
            this.stageField = 1;
            this.end_stageField = "last_stage";
        }
        
        [System.Xml.Serialization.XmlElementAttribute("bar_part")]
        public Bar_part_type Bar_part {
            get {
                return this.bar_partField;
            }
            set {
                this.bar_partField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("referable_parts")]
        public Lnfoundation_ref_type Referable_parts {
            get {
                return this.referable_partsField;
            }
            set {
                this.referable_partsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("insulation")]
        public Foundation_insulation_type Insulation {
            get {
                return this.insulationField;
            }
            set {
                this.insulationField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        [System.ComponentModel.DefaultValueAttribute("F")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bedding_modulus")]
        [System.ComponentModel.DefaultValueAttribute(10000D)]
        public double Bedding_modulus {
            get {
                return this.bedding_modulusField;
            }
            set {
                this.bedding_modulusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="analythical_system")]
        [System.ComponentModel.DefaultValueAttribute(Foundationsystems_type.Simple)]
        public Foundationsystems_type Analythical_system {
            get {
                return this.analythical_systemField;
            }
            set {
                this.analythical_systemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fillmode")]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint Fillmode {
            get {
                return this.fillmodeField;
            }
            set {
                this.fillmodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fillcolor")]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "0")]
        public uint Fillcolor {
            get {
                return this.fillcolorField;
            }
            set {
                this.fillcolorField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ptfoundation_ref_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="ptfoundation_ref_type")]
    public class Ptfoundation_ref_type {
        private string ref_slabField;
        private string ref_supportField;
        private int supports_stageField;
        private string supports_end_stageField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Ptfoundation_ref_type() {
            this.supports_stageField = 1;
            this.supports_end_stageField = "last_stage";
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ref_slab")]
        public string Ref_slab {
            get {
                return this.ref_slabField;
            }
            set {
                this.ref_slabField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ref_support")]
        public string Ref_support {
            get {
                return this.ref_supportField;
            }
            set {
                this.ref_supportField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="supports_stage")]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int Supports_stage {
            get {
                return this.supports_stageField;
            }
            set {
                this.supports_stageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="supports_end_stage")]
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        public string Supports_end_stage {
            get {
                return this.supports_end_stageField;
            }
            set {
                this.supports_end_stageField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="foundation_plinth_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="foundation_plinth_type")]
    public class Foundation_plinth_type {
        private double aField;
        private double bField;
        private double hField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="a")]
        public double A {
            get {
                return this.aField;
            }
            set {
                this.aField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="b")]
        public double B {
            get {
                return this.bField;
            }
            set {
                this.bField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="h")]
        public double H {
            get {
                return this.hField;
            }
            set {
                this.hField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="extruded_foundation_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="extruded_foundation_type")]
    public class Extruded_foundation_type {
        private Region_type regionField;
        private Foundation_plinth_type cuboid_plinthField;
        private double thicknessField;
        private bool aboveField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Extruded_foundation_type() {
            this.aboveField = false;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public Region_type Region {
            get {
                return this.regionField;
            }
            set {
                this.regionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("cuboid_plinth")]
        public Foundation_plinth_type Cuboid_plinth {
            get {
                return this.cuboid_plinthField;
            }
            set {
                this.cuboid_plinthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="thickness")]
        public double Thickness {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="above")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Above {
            get {
                return this.aboveField;
            }
            set {
                this.aboveField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ts_indexed_vertex_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="ts_indexed_vertex_type")]
    public class Ts_indexed_vertex_type {
        private ushort indexField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="index")]
        public ushort Index {
            get {
                return this.indexField;
            }
            set {
                this.indexField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ts_visible_edge_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="ts_visible_edge_type")]
    public class Ts_visible_edge_type {
        private System.Collections.Generic.List<Ts_indexed_vertex_type> vertexField;
        private Visiblelinetype linetypeField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Ts_visible_edge_type() {
            this.linetypeField = Visiblelinetype.Line;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vertex")]
        public System.Collections.Generic.List<Ts_indexed_vertex_type> Vertex {
            get {
                return this.vertexField;
            }
            set {
                this.vertexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="linetype")]
        [System.ComponentModel.DefaultValueAttribute(Visiblelinetype.Line)]
        public Visiblelinetype Linetype {
            get {
                return this.linetypeField;
            }
            set {
                this.linetypeField = value;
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ts_contourline_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="ts_contourline_type")]
    public class Ts_contourline_type {
        private System.Collections.Generic.List<Ts_indexed_vertex_type> vertexField;
        
        [System.Xml.Serialization.XmlElementAttribute("vertex")]
        public System.Collections.Generic.List<Ts_indexed_vertex_type> Vertex {
            get {
                return this.vertexField;
            }
            set {
                this.vertexField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ts_contour_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="ts_contour_type")]
    public class Ts_contour_type {
        private System.Collections.Generic.List<Ts_contourline_type> contourField;
        
        [System.Xml.Serialization.XmlElementAttribute("contour")]
        public System.Collections.Generic.List<Ts_contourline_type> Contour {
            get {
                return this.contourField;
            }
            set {
                this.contourField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ts_surface_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="ts_surface_type")]
    public class Ts_surface_type {
        private System.Collections.Generic.List<Ts_contour_type> flat_faceField;
        
        [System.Xml.Serialization.XmlElementAttribute("flat_face")]
        public System.Collections.Generic.List<Ts_contour_type> Flat_face {
            get {
                return this.flat_faceField;
            }
            set {
                this.flat_faceField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3056.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="polyhedron_type")]
    [XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="polyhedron_type")]
    public class Polyhedron_type {
        private System.Collections.Generic.List<Point_type_3d> vertices_in_index_orderField;
        private System.Collections.Generic.List<Ts_visible_edge_type> visible_edgeField;
        private System.Collections.Generic.List<Ts_surface_type> surfaceField;
        private uint fillmodeField;
        private uint fillcolorField;
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        public Polyhedron_type() {
            this.fillmodeField = ((uint)(1));
            this.fillcolorField = ((uint)(0));
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="vertices_in_index_order")]
        [System.Xml.Serialization.XmlArrayItemAttribute("vertex", IsNullable=false)]
        public System.Collections.Generic.List<Point_type_3d> Vertices_in_index_order {
            get {
                return this.vertices_in_index_orderField;
            }
            set {
                this.vertices_in_index_orderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("visible_edge")]
        public System.Collections.Generic.List<Ts_visible_edge_type> Visible_edge {
            get {
                return this.visible_edgeField;
            }
            set {
                this.visible_edgeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface")]
        public System.Collections.Generic.List<Ts_surface_type> Surface {
            get {
                return this.surfaceField;
            }
            set {
                this.surfaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fillmode")]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        public uint Fillmode {
            get {
                return this.fillmodeField;
            }
            set {
                this.fillmodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fillcolor")]
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "0")]
        public uint Fillcolor {
            get {
                return this.fillcolorField;
            }
            set {
                this.fillcolorField = value;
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

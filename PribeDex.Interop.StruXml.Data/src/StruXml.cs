namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="material_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="material_type")]
    public class Material_type {
        
        private object itemField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;

        private string hash_order_idField;

        private string nameField;
        
        private Standardtype standardField;
        
        private Eurocodetype countryField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Material_type() {
            this.hash_order_idField = "-1";
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("brick", typeof(Material_typeBrick))]
        [System.Xml.Serialization.XmlElementAttribute("concrete", typeof(Material_typeConcrete))]
        [System.Xml.Serialization.XmlElementAttribute("custom", typeof(Material_typeCustom))]
        [System.Xml.Serialization.XmlElementAttribute("reference", typeof(Reference_type))]
        [System.Xml.Serialization.XmlElementAttribute("steel", typeof(Material_typeSteel))]
        [System.Xml.Serialization.XmlElementAttribute("stratum", typeof(Material_typeStratum))]
        [System.Xml.Serialization.XmlElementAttribute("timber", typeof(Material_typeTimber))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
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
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="standard")]
        public Standardtype Standard {
            get {
                return this.standardField;
            }
            set {
                this.standardField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="country")]
        public Eurocodetype Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="material_typeBrick")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="material_typeBrick")]
    public class Material_typeBrick {

        private Optional_material_attribs base_dataField;

        private Strength_type strength_forField = Strength_type.Brick_only;

        private double fbField;

        private double nuField;

        private double rhoField;

        private double alpha_thermalField;

        private double gammaM_0Field;

        private double gammaM_1Field;

        private double fmField;

        private double kField;

        private double alphaField;

        private double betaField;

        private double elasticity_modulusField;

        private bool elasticity_calculated_by_KEField = false;
        
        private double creep_UField;
        
        private double creep_SqField;
        
        private double creep_SfField;
        
        private double creep_ScField;
        
        private double phiField;
        
        private bool filled_vertical_jointsField;
        
        private bool filled_vertical_jointsFieldSpecified;
        
        private double kmField;
        
        private bool kmFieldSpecified;

        private double mukField;
        
        private bool mukFieldSpecified;

        private double ctField;
        
        private bool ctFieldSpecified;
        
        private double fvk0Field;
        
        private bool fvk0FieldSpecified;
        
        private double fvltField;
        
        private bool fvltFieldSpecified;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;


        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="base_data")]
        public Optional_material_attribs Base_data {
            get {
                return this.base_dataField;
            }
            set {
                this.base_dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="strength_for")]
        [System.ComponentModel.DefaultValueAttribute(Strength_type.Brick_only)]
        public Strength_type Strength_for {
            get {
                return this.strength_forField;
            }
            set {
                this.strength_forField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fb")]
        public double Fb {
            get {
                return this.fbField;
            }
            set {
                this.fbField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nu")]
        public double Nu {
            get {
                return this.nuField;
            }
            set {
                this.nuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="rho")]
        public double Rho {
            get {
                return this.rhoField;
            }
            set {
                this.rhoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alpha_thermal")]
        public double Alpha_thermal {
            get {
                return this.alpha_thermalField;
            }
            set {
                this.alpha_thermalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gammaM_0")]
        public double GammaM_0 {
            get {
                return this.gammaM_0Field;
            }
            set {
                this.gammaM_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gammaM_1")]
        public double GammaM_1 {
            get {
                return this.gammaM_1Field;
            }
            set {
                this.gammaM_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fm")]
        public double Fm {
            get {
                return this.fmField;
            }
            set {
                this.fmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double K {
            get {
                return this.kField;
            }
            set {
                this.kField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alpha")]
        public double Alpha {
            get {
                return this.alphaField;
            }
            set {
                this.alphaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="beta")]
        public double Beta {
            get {
                return this.betaField;
            }
            set {
                this.betaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="elasticity_modulus")]
        public double Elasticity_modulus {
            get {
                return this.elasticity_modulusField;
            }
            set {
                this.elasticity_modulusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="elasticity_calculated_by_KE")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Elasticity_calculated_by_KE {
            get {
                return this.elasticity_calculated_by_KEField;
            }
            set {
                this.elasticity_calculated_by_KEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="creep_U")]
        public double Creep_U {
            get {
                return this.creep_UField;
            }
            set {
                this.creep_UField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="creep_Sq")]
        public double Creep_Sq {
            get {
                return this.creep_SqField;
            }
            set {
                this.creep_SqField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="creep_Sf")]
        public double Creep_Sf {
            get {
                return this.creep_SfField;
            }
            set {
                this.creep_SfField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="creep_Sc")]
        public double Creep_Sc {
            get {
                return this.creep_ScField;
            }
            set {
                this.creep_ScField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="phi")]
        public double Phi {
            get {
                return this.phiField;
            }
            set {
                this.phiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="filled_vertical_joints")]
        public bool Filled_vertical_joints {
            get {
                return this.filled_vertical_jointsField;
            }
            set {
                this.filled_vertical_jointsField = value;
                this.Filled_vertical_jointsSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Filled_vertical_jointsSpecified {
            get {
                return this.filled_vertical_jointsFieldSpecified;
            }
            set {
                this.filled_vertical_jointsFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="km")]
        public double Km {
            get {
                return this.kmField;
            }
            set {
                this.kmField = value;
                this.KmSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KmSpecified {
            get {
                return this.kmFieldSpecified;
            }
            set {
                this.kmFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="muk")]
        public double Muk {
            get {
                return this.mukField;
            }
            set {
                this.mukField = value;
                this.MukSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MukSpecified {
            get {
                return this.mukFieldSpecified;
            }
            set {
                this.mukFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ct")]
        public double Ct {
            get {
                return this.ctField;
            }
            set {
                this.ctField = value;
                this.CtSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CtSpecified {
            get {
                return this.ctFieldSpecified;
            }
            set {
                this.ctFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fvk0")]
        public double Fvk0 {
            get {
                return this.fvk0Field;
            }
            set {
                this.fvk0Field = value;
                this.Fvk0Specified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Fvk0Specified {
            get {
                return this.fvk0FieldSpecified;
            }
            set {
                this.fvk0FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fvlt")]
        public double Fvlt {
            get {
                return this.fvltField;
            }
            set {
                this.fvltField = value;
                this.FvltSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FvltSpecified {
            get {
                return this.fvltFieldSpecified;
            }
            set {
                this.fvltFieldSpecified = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="material_typeConcrete")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="material_typeConcrete")]
    public class Material_typeConcrete {

        private Tda_creep2 tda_creepField;

        private Tda_shrinkage tda_shrinkageField;

        private Tda_elasticity tda_elasticityField;

        private double massField;

        private double e_0Field;
        
        private double e_1Field;
        
        private double e_2Field;
        
        private double nu_0Field;
        
        private double nu_1Field;
        
        private double nu_2Field;
        
        private double alfa_0Field;
        
        private double alfa_1Field;
        
        private double alfa_2Field;
        
        private double g_0Field;
        
        private double g_1Field;
        
        private double g_2Field;
        
        private double fckField;

        private double fck_cubeField = 30D;

        private double fctkField;
        
        private double fctmField;
        
        private double ecmField;
        
        private double gammaC_0Field;
        
        private double gammaC_1Field;
        
        private double gammaCEField;

        private double gammaCfiField = 1D;

        private double gammaS_0Field;
        
        private double gammaS_1Field;

        private double gammaSfiField = 1D;

        private double alfaCcField;
        
        private double alfaCtField;
        
        private double fcd_0Field;
        
        private double fcd_1Field;
        
        private double fctd_0Field;
        
        private double fctd_1Field;
        
        private double ecd_0Field;
        
        private double ecd_1Field;
        
        private double epsc2Field;
        
        private bool epsc2FieldSpecified;
        
        private double epscu2Field;
        
        private bool epscu2FieldSpecified;
        
        private double epsc3Field;
        
        private double epscu3Field;
        
        private string environmentField;
        
        private double creepField;

        private double creep_slsField = 0;

        private double creep_slfField = 0;

        private double creep_slcField = 0;

        private double shrinkageField;

        private double nuField;

        private double alfaField;

        private double reductionField = 1D;

        private double stabilityField = 1D;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Material_typeConcrete() {
            this.creep_slsField = 0D;
            this.creep_slfField = 0D;
            this.creep_slcField = 0D;
            this.reductionField = 1D;
            this.stabilityField = 1D;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="tda_creep")]
        public Tda_creep2 Tda_creep {
            get {
                return this.tda_creepField;
            }
            set {
                this.tda_creepField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="tda_shrinkage")]
        public Tda_shrinkage Tda_shrinkage {
            get {
                return this.tda_shrinkageField;
            }
            set {
                this.tda_shrinkageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="tda_elasticity")]
        public Tda_elasticity Tda_elasticity {
            get {
                return this.tda_elasticityField;
            }
            set {
                this.tda_elasticityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="mass")]
        public double Mass {
            get {
                return this.massField;
            }
            set {
                this.massField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E_0 {
            get {
                return this.e_0Field;
            }
            set {
                this.e_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E_1 {
            get {
                return this.e_1Field;
            }
            set {
                this.e_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E_2 {
            get {
                return this.e_2Field;
            }
            set {
                this.e_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nu_0")]
        public double Nu_0 {
            get {
                return this.nu_0Field;
            }
            set {
                this.nu_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nu_1")]
        public double Nu_1 {
            get {
                return this.nu_1Field;
            }
            set {
                this.nu_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nu_2")]
        public double Nu_2 {
            get {
                return this.nu_2Field;
            }
            set {
                this.nu_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alfa_0")]
        public double Alfa_0 {
            get {
                return this.alfa_0Field;
            }
            set {
                this.alfa_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alfa_1")]
        public double Alfa_1 {
            get {
                return this.alfa_1Field;
            }
            set {
                this.alfa_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alfa_2")]
        public double Alfa_2 {
            get {
                return this.alfa_2Field;
            }
            set {
                this.alfa_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G_0 {
            get {
                return this.g_0Field;
            }
            set {
                this.g_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G_1 {
            get {
                return this.g_1Field;
            }
            set {
                this.g_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G_2 {
            get {
                return this.g_2Field;
            }
            set {
                this.g_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fck {
            get {
                return this.fckField;
            }
            set {
                this.fckField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(30D)]
        public double Fck_cube {
            get {
                return this.fck_cubeField;
            }
            set {
                this.fck_cubeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fctk {
            get {
                return this.fctkField;
            }
            set {
                this.fctkField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fctm {
            get {
                return this.fctmField;
            }
            set {
                this.fctmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Ecm {
            get {
                return this.ecmField;
            }
            set {
                this.ecmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gammaC_0")]
        public double GammaC_0 {
            get {
                return this.gammaC_0Field;
            }
            set {
                this.gammaC_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gammaC_1")]
        public double GammaC_1 {
            get {
                return this.gammaC_1Field;
            }
            set {
                this.gammaC_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gammaCE")]
        public double GammaCE {
            get {
                return this.gammaCEField;
            }
            set {
                this.gammaCEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gammaCfi")]
        [System.ComponentModel.DefaultValueAttribute(1D)]
        public double GammaCfi {
            get {
                return this.gammaCfiField;
            }
            set {
                this.gammaCfiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gammaS_0")]
        public double GammaS_0 {
            get {
                return this.gammaS_0Field;
            }
            set {
                this.gammaS_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gammaS_1")]
        public double GammaS_1 {
            get {
                return this.gammaS_1Field;
            }
            set {
                this.gammaS_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="gammaSfi")]
        [System.ComponentModel.DefaultValueAttribute(1D)]
        public double GammaSfi {
            get {
                return this.gammaSfiField;
            }
            set {
                this.gammaSfiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alfaCc")]
        public double AlfaCc {
            get {
                return this.alfaCcField;
            }
            set {
                this.alfaCcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alfaCt")]
        public double AlfaCt {
            get {
                return this.alfaCtField;
            }
            set {
                this.alfaCtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fcd_0 {
            get {
                return this.fcd_0Field;
            }
            set {
                this.fcd_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fcd_1 {
            get {
                return this.fcd_1Field;
            }
            set {
                this.fcd_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fctd_0 {
            get {
                return this.fctd_0Field;
            }
            set {
                this.fctd_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fctd_1 {
            get {
                return this.fctd_1Field;
            }
            set {
                this.fctd_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Ecd_0 {
            get {
                return this.ecd_0Field;
            }
            set {
                this.ecd_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Ecd_1 {
            get {
                return this.ecd_1Field;
            }
            set {
                this.ecd_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Epsc2 {
            get {
                return this.epsc2Field;
            }
            set {
                this.epsc2Field = value;
                this.Epsc2Specified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Epsc2Specified {
            get {
                return this.epsc2FieldSpecified;
            }
            set {
                this.epsc2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Epscu2 {
            get {
                return this.epscu2Field;
            }
            set {
                this.epscu2Field = value;
                this.Epscu2Specified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Epscu2Specified {
            get {
                return this.epscu2FieldSpecified;
            }
            set {
                this.epscu2FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Epsc3 {
            get {
                return this.epsc3Field;
            }
            set {
                this.epsc3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Epscu3 {
            get {
                return this.epscu3Field;
            }
            set {
                this.epscu3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer", AttributeName="environment")]
        public string Environment {
            get {
                return this.environmentField;
            }
            set {
                this.environmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="creep")]
        public double Creep {
            get {
                return this.creepField;
            }
            set {
                this.creepField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="creep_sls")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double Creep_sls {
            get {
                return this.creep_slsField;
            }
            set {
                this.creep_slsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="creep_slf")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double Creep_slf {
            get {
                return this.creep_slfField;
            }
            set {
                this.creep_slfField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="creep_slc")]
        [System.ComponentModel.DefaultValueAttribute(0D)]
        public double Creep_slc {
            get {
                return this.creep_slcField;
            }
            set {
                this.creep_slcField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="shrinkage")]
        public double Shrinkage {
            get {
                return this.shrinkageField;
            }
            set {
                this.shrinkageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nu")]
        public double Nu {
            get {
                return this.nuField;
            }
            set {
                this.nuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alfa")]
        public double Alfa {
            get {
                return this.alfaField;
            }
            set {
                this.alfaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="reduction")]
        [System.ComponentModel.DefaultValueAttribute(1D)]
        public double Reduction {
            get {
                return this.reductionField;
            }
            set {
                this.reductionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="stability")]
        [System.ComponentModel.DefaultValueAttribute(1D)]
        public double Stability {
            get {
                return this.stabilityField;
            }
            set {
                this.stabilityField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="material_typeCustom")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="material_typeCustom")]
    public class Material_typeCustom {
        
        private double massField;
        
        private double e_0Field;
        
        private double e_1Field;
        
        private double e_2Field;
        
        private double nu_0Field;
        
        private double nu_1Field;
        
        private double nu_2Field;
        
        private double alfa_0Field;
        
        private double alfa_1Field;
        
        private double alfa_2Field;
        
        private double g_0Field;
        
        private double g_1Field;
        
        private double g_2Field;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="mass")]
        public double Mass {
            get {
                return this.massField;
            }
            set {
                this.massField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E_0 {
            get {
                return this.e_0Field;
            }
            set {
                this.e_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E_1 {
            get {
                return this.e_1Field;
            }
            set {
                this.e_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E_2 {
            get {
                return this.e_2Field;
            }
            set {
                this.e_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nu_0")]
        public double Nu_0 {
            get {
                return this.nu_0Field;
            }
            set {
                this.nu_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nu_1")]
        public double Nu_1 {
            get {
                return this.nu_1Field;
            }
            set {
                this.nu_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nu_2")]
        public double Nu_2 {
            get {
                return this.nu_2Field;
            }
            set {
                this.nu_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alfa_0")]
        public double Alfa_0 {
            get {
                return this.alfa_0Field;
            }
            set {
                this.alfa_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alfa_1")]
        public double Alfa_1 {
            get {
                return this.alfa_1Field;
            }
            set {
                this.alfa_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alfa_2")]
        public double Alfa_2 {
            get {
                return this.alfa_2Field;
            }
            set {
                this.alfa_2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G_0 {
            get {
                return this.g_0Field;
            }
            set {
                this.g_0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G_1 {
            get {
                return this.g_1Field;
            }
            set {
                this.g_1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G_2 {
            get {
                return this.g_2Field;
            }
            set {
                this.g_2Field = value;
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

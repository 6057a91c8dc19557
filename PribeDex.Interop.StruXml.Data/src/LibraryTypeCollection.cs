namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ptc_strand_lib_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="ptc_strand_lib_type")]
    public class Ptc_strand_lib_type {
        
        private Ptc_strand_lib_typePtc_strand_data ptc_strand_dataField;
        
        private string nameField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ptc_strand_data")]
        public Ptc_strand_lib_typePtc_strand_data Ptc_strand_data {
            get {
                return this.ptc_strand_dataField;
            }
            set {
                this.ptc_strand_dataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="ptc_strand_lib_typePtc_strand_data")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="ptc_strand_lib_typePtc_strand_data")]
    public class Ptc_strand_lib_typePtc_strand_data {
        
        private double f_pkField;
        
        private double a_pField;
        
        private double e_pField;
        
        private double densityField;
        
        private int relaxation_classField;
        
        private double rho_1000Field;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="f_pk")]
        public double F_pk {
            get {
                return this.f_pkField;
            }
            set {
                this.f_pkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double A_p {
            get {
                return this.a_pField;
            }
            set {
                this.a_pField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double E_p {
            get {
                return this.e_pField;
            }
            set {
                this.e_pField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="relaxation_class")]
        public int Relaxation_class {
            get {
                return this.relaxation_classField;
            }
            set {
                this.relaxation_classField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Rho_1000 {
            get {
                return this.rho_1000Field;
            }
            set {
                this.rho_1000Field = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="clt_layer")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="clt_layer")]
    public class Clt_layer {
        
        private string materialField;
        
        private double thicknessField;
        
        private double thetaField;
        
        private double exField;
        
        private double eyField;
        
        private double nuxyField;
        
        private double gxyField;
        
        private double gxzField;
        
        private double gyzField;
        
        private double rhoField;
        
        private double fm0kField;
        
        private double fm90kField;
        
        private double ft0kField;
        
        private double ft90kField;
        
        private double fc0kField;
        
        private double fc90kField;
        
        private double fxykField;
        
        private double fvkField;
        
        private double fRkField;
        
        private double fTorkField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="material")]
        public string Material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="theta")]
        public double Theta {
            get {
                return this.thetaField;
            }
            set {
                this.thetaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Ex {
            get {
                return this.exField;
            }
            set {
                this.exField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Ey {
            get {
                return this.eyField;
            }
            set {
                this.eyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nuxy")]
        public double Nuxy {
            get {
                return this.nuxyField;
            }
            set {
                this.nuxyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Gxy {
            get {
                return this.gxyField;
            }
            set {
                this.gxyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Gxz {
            get {
                return this.gxzField;
            }
            set {
                this.gxzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Gyz {
            get {
                return this.gyzField;
            }
            set {
                this.gyzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="rho")]
        public double Rho {
            get {
                return this.rhoField;
            }
            set {
                this.rhoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fm0k")]
        public double Fm0k {
            get {
                return this.fm0kField;
            }
            set {
                this.fm0kField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fm90k")]
        public double Fm90k {
            get {
                return this.fm90kField;
            }
            set {
                this.fm90kField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ft0k")]
        public double Ft0k {
            get {
                return this.ft0kField;
            }
            set {
                this.ft0kField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ft90k")]
        public double Ft90k {
            get {
                return this.ft90kField;
            }
            set {
                this.ft90kField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fc0k")]
        public double Fc0k {
            get {
                return this.fc0kField;
            }
            set {
                this.fc0kField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fc90k")]
        public double Fc90k {
            get {
                return this.fc90kField;
            }
            set {
                this.fc90kField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fxyk")]
        public double Fxyk {
            get {
                return this.fxykField;
            }
            set {
                this.fxykField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fvk")]
        public double Fvk {
            get {
                return this.fvkField;
            }
            set {
                this.fvkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fRk")]
        public double FRk {
            get {
                return this.fRkField;
            }
            set {
                this.fRkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fTork")]
        public double FTork {
            get {
                return this.fTorkField;
            }
            set {
                this.fTorkField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="service_class_kdefs")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="service_class_kdefs")]
    public class Service_class_kdefs {
        
        private double service_class_0Field;
        
        private double service_class_1Field;
        
        private double service_class_2Field;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="service_class_0")]
        public double Service_class_0 {
            get {
                return this.service_class_0Field;
            }
            set {
                this.service_class_0Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="service_class_1")]
        public double Service_class_1 {
            get {
                return this.service_class_1Field;
            }
            set {
                this.service_class_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="service_class_2")]
        public double Service_class_2 {
            get {
                return this.service_class_2Field;
            }
            set {
                this.service_class_2Field = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="clt_datatype")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="clt_datatype")]
    public class Clt_datatype {
        
        private Service_class_kdefs default_kdefField;
        
        private System.Collections.Generic.List<Clt_layer> layerField;
        
        private string manufacturerField;
        
        private double r33Field;
        
        private double r66Field;
        
        private double r77Field;
        
        private double r88Field;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="default_kdef")]
        public Service_class_kdefs Default_kdef {
            get {
                return this.default_kdefField;
            }
            set {
                this.default_kdefField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("layer")]
        public System.Collections.Generic.List<Clt_layer> Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="manufacturer")]
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="r33")]
        public double R33 {
            get {
                return this.r33Field;
            }
            set {
                this.r33Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="r66")]
        public double R66 {
            get {
                return this.r66Field;
            }
            set {
                this.r66Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="r77")]
        public double R77 {
            get {
                return this.r77Field;
            }
            set {
                this.r77Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="r88")]
        public double R88 {
            get {
                return this.r88Field;
            }
            set {
                this.r88Field = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="cltpanel_lib_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="cltpanel_lib_type")]
    public class Cltpanel_lib_type {
        
        private Clt_datatype clt_panel_dataField;
        
        private string nameField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="clt_panel_data")]
        public Clt_datatype Clt_panel_data {
            get {
                return this.clt_panel_dataField;
            }
            set {
                this.clt_panel_dataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="glc_layer")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="glc_layer")]
    public class Glc_layer {
        
        private string materialField;
        
        private double thicknessField;
        
        private double thetaField;
        
        private double exField;
        
        private double eyField;
        
        private double nuxyField;
        
        private double gxyField;
        
        private double gxzField;
        
        private double gyzField;
        
        private double rhoField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="material")]
        public string Material {
            get {
                return this.materialField;
            }
            set {
                this.materialField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="theta")]
        public double Theta {
            get {
                return this.thetaField;
            }
            set {
                this.thetaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Ex {
            get {
                return this.exField;
            }
            set {
                this.exField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Ey {
            get {
                return this.eyField;
            }
            set {
                this.eyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="nuxy")]
        public double Nuxy {
            get {
                return this.nuxyField;
            }
            set {
                this.nuxyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Gxy {
            get {
                return this.gxyField;
            }
            set {
                this.gxyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Gxz {
            get {
                return this.gxzField;
            }
            set {
                this.gxzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute]
        public double Gyz {
            get {
                return this.gyzField;
            }
            set {
                this.gyzField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="rho")]
        public double Rho {
            get {
                return this.rhoField;
            }
            set {
                this.rhoField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="glc_datatype")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=true, ElementName="glc_datatype")]
    public class Glc_datatype {
        
        private System.Collections.Generic.List<Glc_layer> layerField;
        
        private string groupField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        [System.Xml.Serialization.XmlElementAttribute("layer")]
        public System.Collections.Generic.List<Glc_layer> Layer {
            get {
                return this.layerField;
            }
            set {
                this.layerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="group")]
        public string Group {
            get {
                return this.groupField;
            }
            set {
                this.groupField = value;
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

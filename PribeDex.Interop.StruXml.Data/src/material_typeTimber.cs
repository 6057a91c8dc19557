using System.Collections.Generic;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "material_typeTimber")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "material_typeTimber")]
    public partial class Material_typeTimber
    {
        private Tda_creep1 tda_creepField;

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

        private string typeField;

        private string qualityField;

        private double fmk0Field;

        private double fmk90Field;

        private double ft0kField;

        private double ft90kField;

        private double fc0kField;

        private double fc90kField;

        private double fvkField;

        private double e0meanField;

        private double e90meanField;

        private double e005Field;

        private double gmeanField;

        private double g005Field;

        private double rhokField;

        private double rhomeanField;

        private double e0compField;

        private double e90compField;

        private double gammaM_0Field;

        private double gammaM_1Field;

        private double ksysField;

        private double k_crField;

        private bool k_crFieldSpecified;

        private string service_classField;

        private double kdefUField;

        private bool kdefUFieldSpecified;

        private double kdefSqField;

        private bool kdefSqFieldSpecified;

        private double kdefSfField;

        private bool kdefSfFieldSpecified;

        private double kdefScField;

        private bool kdefScFieldSpecified;

        private double gammaMfiField;

        private bool gammaMfiFieldSpecified;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "tda_creep")]
        public Tda_creep1 Tda_creep
        {
            get
            {
                return this.tda_creepField;
            }
            set
            {
                this.tda_creepField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "mass")]
        public double Mass
        {
            get
            {
                return this.massField;
            }
            set
            {
                this.massField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E_0
        {
            get
            {
                return this.e_0Field;
            }
            set
            {
                this.e_0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E_1
        {
            get
            {
                return this.e_1Field;
            }
            set
            {
                this.e_1Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E_2
        {
            get
            {
                return this.e_2Field;
            }
            set
            {
                this.e_2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nu_0")]
        public double Nu_0
        {
            get
            {
                return this.nu_0Field;
            }
            set
            {
                this.nu_0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nu_1")]
        public double Nu_1
        {
            get
            {
                return this.nu_1Field;
            }
            set
            {
                this.nu_1Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "nu_2")]
        public double Nu_2
        {
            get
            {
                return this.nu_2Field;
            }
            set
            {
                this.nu_2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "alfa_0")]
        public double Alfa_0
        {
            get
            {
                return this.alfa_0Field;
            }
            set
            {
                this.alfa_0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "alfa_1")]
        public double Alfa_1
        {
            get
            {
                return this.alfa_1Field;
            }
            set
            {
                this.alfa_1Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "alfa_2")]
        public double Alfa_2
        {
            get
            {
                return this.alfa_2Field;
            }
            set
            {
                this.alfa_2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G_0
        {
            get
            {
                return this.g_0Field;
            }
            set
            {
                this.g_0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G_1
        {
            get
            {
                return this.g_1Field;
            }
            set
            {
                this.g_1Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G_2
        {
            get
            {
                return this.g_2Field;
            }
            set
            {
                this.g_2Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer", AttributeName = "type")]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer", AttributeName = "quality")]
        public string Quality
        {
            get
            {
                return this.qualityField;
            }
            set
            {
                this.qualityField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fmk0
        {
            get
            {
                return this.fmk0Field;
            }
            set
            {
                this.fmk0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fmk90
        {
            get
            {
                return this.fmk90Field;
            }
            set
            {
                this.fmk90Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Ft0k
        {
            get
            {
                return this.ft0kField;
            }
            set
            {
                this.ft0kField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Ft90k
        {
            get
            {
                return this.ft90kField;
            }
            set
            {
                this.ft90kField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fc0k
        {
            get
            {
                return this.fc0kField;
            }
            set
            {
                this.fc0kField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fc90k
        {
            get
            {
                return this.fc90kField;
            }
            set
            {
                this.fc90kField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Fvk
        {
            get
            {
                return this.fvkField;
            }
            set
            {
                this.fvkField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E0mean
        {
            get
            {
                return this.e0meanField;
            }
            set
            {
                this.e0meanField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E90mean
        {
            get
            {
                return this.e90meanField;
            }
            set
            {
                this.e90meanField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E005
        {
            get
            {
                return this.e005Field;
            }
            set
            {
                this.e005Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Gmean
        {
            get
            {
                return this.gmeanField;
            }
            set
            {
                this.gmeanField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double G005
        {
            get
            {
                return this.g005Field;
            }
            set
            {
                this.g005Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Rhok
        {
            get
            {
                return this.rhokField;
            }
            set
            {
                this.rhokField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Rhomean
        {
            get
            {
                return this.rhomeanField;
            }
            set
            {
                this.rhomeanField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E0comp
        {
            get
            {
                return this.e0compField;
            }
            set
            {
                this.e0compField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double E90comp
        {
            get
            {
                return this.e90compField;
            }
            set
            {
                this.e90compField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "gammaM_0")]
        public double GammaM_0
        {
            get
            {
                return this.gammaM_0Field;
            }
            set
            {
                this.gammaM_0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "gammaM_1")]
        public double GammaM_1
        {
            get
            {
                return this.gammaM_1Field;
            }
            set
            {
                this.gammaM_1Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "ksys")]
        public double Ksys
        {
            get
            {
                return this.ksysField;
            }
            set
            {
                this.ksysField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "k_cr")]
        public double K_cr
        {
            get
            {
                return this.k_crField;
            }
            set
            {
                this.k_crField = value;
                this.K_crSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool K_crSpecified
        {
            get
            {
                return this.k_crFieldSpecified;
            }
            set
            {
                this.k_crFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer", AttributeName = "service_class")]
        public string Service_class
        {
            get
            {
                return this.service_classField;
            }
            set
            {
                this.service_classField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "kdefU")]
        public double KdefU
        {
            get
            {
                return this.kdefUField;
            }
            set
            {
                this.kdefUField = value;
                this.KdefUSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KdefUSpecified
        {
            get
            {
                return this.kdefUFieldSpecified;
            }
            set
            {
                this.kdefUFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "kdefSq")]
        public double KdefSq
        {
            get
            {
                return this.kdefSqField;
            }
            set
            {
                this.kdefSqField = value;
                this.KdefSqSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KdefSqSpecified
        {
            get
            {
                return this.kdefSqFieldSpecified;
            }
            set
            {
                this.kdefSqFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "kdefSf")]
        public double KdefSf
        {
            get
            {
                return this.kdefSfField;
            }
            set
            {
                this.kdefSfField = value;
                this.KdefSfSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KdefSfSpecified
        {
            get
            {
                return this.kdefSfFieldSpecified;
            }
            set
            {
                this.kdefSfFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "kdefSc")]
        public double KdefSc
        {
            get
            {
                return this.kdefScField;
            }
            set
            {
                this.kdefScField = value;
                this.KdefScSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KdefScSpecified
        {
            get
            {
                return this.kdefScFieldSpecified;
            }
            set
            {
                this.kdefScFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "gammaMfi")]
        public double GammaMfi
        {
            get
            {
                return this.gammaMfiField;
            }
            set
            {
                this.gammaMfiField = value;
                this.GammaMfiSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GammaMfiSpecified
        {
            get
            {
                return this.gammaMfiFieldSpecified;
            }
            set
            {
                this.gammaMfiFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttr
        {
            get
            {
                return this.anyAttrField;
            }
            set
            {
                this.anyAttrField = value;
            }
        }
    }
}

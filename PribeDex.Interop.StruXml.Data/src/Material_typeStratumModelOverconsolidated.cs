using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "material_typeStratumModelOverconsolidated")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "material_typeStratumModelOverconsolidated")]
    public partial class Material_typeStratumModelOverconsolidated
    {
        private double muField;

        private double mu_depthField;

        private double m0Field;

        private double m0_depthField;

        private double mlField;

        private double mL_depthField;

        private double mField;

        private double m_depthField;

        private double sigma_cField;

        private double p_cField;

        private double pc_depthField;

        private double sigma_LField;

        private double p_LField;

        private double p_L_depthField;

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Mu
        {
            get
            {
                return this.muField;
            }
            set
            {
                this.muField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Mu_depth
        {
            get
            {
                return this.mu_depthField;
            }
            set
            {
                this.mu_depthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double M0
        {
            get
            {
                return this.m0Field;
            }
            set
            {
                this.m0Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double M0_depth
        {
            get
            {
                return this.m0_depthField;
            }
            set
            {
                this.m0_depthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ML
        {
            get
            {
                return this.mlField;
            }
            set
            {
                this.mlField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double ML_depth
        {
            get
            {
                return this.mL_depthField;
            }
            set
            {
                this.mL_depthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double M
        {
            get
            {
                return this.mField;
            }
            set
            {
                this.mField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double M_depth
        {
            get
            {
                return this.m_depthField;
            }
            set
            {
                this.m_depthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Sigma_c
        {
            get
            {
                return this.sigma_cField;
            }
            set
            {
                this.sigma_cField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "p_c")]
        public double P_c
        {
            get
            {
                return this.p_cField;
            }
            set
            {
                this.p_cField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "pc_depth")]
        public double Pc_depth
        {
            get
            {
                return this.pc_depthField;
            }
            set
            {
                this.pc_depthField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public double Sigma_L
        {
            get
            {
                return this.sigma_LField;
            }
            set
            {
                this.sigma_LField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "p_L")]
        public double P_L
        {
            get
            {
                return this.p_LField;
            }
            set
            {
                this.p_LField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "p_L_depth")]
        public double P_L_depth
        {
            get
            {
                return this.p_L_depthField;
            }
            set
            {
                this.p_L_depthField = value;
            }
        }
    }
}

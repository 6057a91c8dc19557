using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "material_typeStratumModelLinear")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "material_typeStratumModelLinear")]
    public partial class Material_typeStratumModelLinear
    {
        private bool use_EField;

        private double valueField;

        private double m0_depthField;

        public Material_typeStratumModelLinear()
        {
            this.use_EField = false;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "use_E")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Use_E
        {
            get
            {
                return this.use_EField;
            }
            set
            {
                this.use_EField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "value")]
        public double Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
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
    }
}

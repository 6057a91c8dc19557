namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="region_group_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="region_group_type")]
    public class Region_group_type
    {
        private System.Collections.Generic.List<Region_type> regionField;
        
        private Empty_type endField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("region")]
        public System.Collections.Generic.List<Region_type> Region
        {
            get
            {
                return this.regionField;
            }
            set
            {
                this.regionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="end")]
        public Empty_type End
        {
            get
            {
                return this.endField;
            }
            set
            {
                this.endField = value;
            }
        }
    }
}

namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18034")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="region_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="region_type")]
    public class Region_type {
        
        private System.Collections.Generic.List<Contour_type> contourField;
        
        private Empty_type endField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("contour")]
        public System.Collections.Generic.List<Contour_type> Contour {
            get {
                return this.contourField;
            }
            set {
                this.contourField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="end")]
        public Empty_type End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
    }
}

namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="solid_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="solid_type")]
    public class Solid_type {
        private System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<Edge_type>>> facetsField;

        private Style_type styleField;

        private string guidField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayItemAttribute("region", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayItemAttribute("contour", IsNullable=false, NestingLevel=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("edge", IsNullable=false, NestingLevel=2)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="facets")]
        public System.Collections.Generic.List<System.Collections.Generic.List<System.Collections.Generic.List<Edge_type>>> Facets {
            get {
                return this.facetsField;
            }
            set {
                this.facetsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="style")]
        public Style_type Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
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
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }

        public virtual bool ShouldSerializeFacets()
        {
            return Facets != null && Facets.Count > 0;
        }
    }
}

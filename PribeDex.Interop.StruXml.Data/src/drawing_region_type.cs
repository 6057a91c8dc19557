using System.Collections.Generic;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "drawing_region_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "urn:pribedex", IsNullable = true, ElementName = "drawing_region_type")]
    public partial class Drawing_region_type
    {
        private System.Collections.Generic.List<Edge_type> contourField;

        private Style_type styleField;

        private string guidField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlArrayItemAttribute("edge", typeof(Edge_type), IsNullable = false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName = "contour")]
        public System.Collections.Generic.List<Edge_type> Contour
        {
            get
            {
                return this.contourField;
            }
            set
            {
                this.contourField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName = "style")]
        public Style_type Style
        {
            get
            {
                return this.styleField;
            }
            set
            {
                this.styleField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "guid")]
        public string Guid
        {
            get
            {
                return this.guidField;
            }
            set
            {
                this.guidField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr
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

        public virtual bool ShouldSerializeContour()
        {
            return Contour != null && Contour.Count > 0;
        }
    }
}

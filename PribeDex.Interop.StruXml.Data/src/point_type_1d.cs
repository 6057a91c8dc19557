namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "point_type_1d", Namespace = "urn:pribedex", IsNullable = true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "point_type_1d")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Point_type_2d))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Point_type_3d))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Topbottom_value))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Location_value))]
    public class Point_type_1d
    {
        private double xField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "x")]
        public double X
        {
            get
            {
                return this.xField;
            }
            set
            {
                this.xField = value;
            }
        }

        /// <remarks/>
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
    }
}

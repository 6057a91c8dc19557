using System.Xml;
using System;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "urn:pribedex", TypeName = "point_type")]
    [XmlRoot(Namespace = "urn:pribedex", IsNullable = true, ElementName = "point_type")]
    public class Point_type
    {
        
        private Point_type_3d locationField;
        
        private Style_type styleField;
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "location")]
        public Point_type_3d Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "style")]
        public Style_type Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
    }
}

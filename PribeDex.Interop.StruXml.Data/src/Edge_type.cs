namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName = "Edge_type", Namespace = "urn:pribedex", IsNullable = true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "Edge_type")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Curve_type))]
    public class Edge_type
    {
        private System.Collections.Generic.List<Point_type_3d> pointField;

        private Point_type_3d normalField;

        private Point_type_3d x_axisField;

        private Ec_type edge_connectionField;

        private Phe_type physical_extentField;

        private Edgetype typeField;

        private double radiusField;

        private bool radiusFieldSpecified;

        private double start_angleField;

        private bool start_angleFieldSpecified;

        private double end_angleField;

        private bool end_angleFieldSpecified;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("point")]
        public System.Collections.Generic.List<Point_type_3d> Point
        {
            get
            {
                return this.pointField;
            }
            set
            {
                this.pointField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "normal")]
        public Point_type_3d Normal
        {
            get
            {
                return this.normalField;
            }
            set
            {
                this.normalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "x_axis")]
        public Point_type_3d X_axis
        {
            get
            {
                return this.x_axisField;
            }
            set
            {
                this.x_axisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "edge_connection")]
        public Ec_type Edge_connection
        {
            get
            {
                return this.edge_connectionField;
            }
            set
            {
                this.edge_connectionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName = "physical_extent")]
        public Phe_type Physical_extent
        {
            get
            {
                return this.physical_extentField;
            }
            set
            {
                this.physical_extentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "type")]
        public Edgetype Type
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

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "radius")]
        public double Radius
        {
            get
            {
                return this.radiusField;
            }
            set
            {
                this.radiusField = value;
                this.RadiusSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool RadiusSpecified
        {
            get
            {
                return this.radiusFieldSpecified;
            }
            set
            {
                this.radiusFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "start_angle")]
        public double Start_angle
        {
            get
            {
                return this.start_angleField;
            }
            set
            {
                this.start_angleField = value;
                this.Start_angleSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Start_angleSpecified
        {
            get
            {
                return this.start_angleFieldSpecified;
            }
            set
            {
                this.start_angleFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "end_angle")]
        public double End_angle
        {
            get
            {
                return this.end_angleField;
            }
            set
            {
                this.end_angleField = value;
                this.End_angleSpecified = true;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool End_angleSpecified
        {
            get
            {
                return this.end_angleFieldSpecified;
            }
            set
            {
                this.end_angleFieldSpecified = value;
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

namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="untested_localsys_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="untested_localsys_type")]
    public class Untested_localsys_type {
        private Point_type_3d posField;
        
        private Point_type_3d xField;
        
        private Point_type_3d yField;
        
        private Point_type_3d zField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="pos")]
        public Point_type_3d Pos {
            get {
                return this.posField;
            }
            set {
                this.posField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="x")]
        public Point_type_3d X {
            get {
                return this.xField;
            }
            set {
                this.xField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="y")]
        public Point_type_3d Y {
            get {
                return this.yField;
            }
            set {
                this.yField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="z")]
        public Point_type_3d Z {
            get {
                return this.zField;
            }
            set {
                this.zField = value;
            }
        }
    }
}

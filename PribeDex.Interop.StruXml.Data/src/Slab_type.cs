namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="slab_type")]
    [System.Xml.Serialization.XmlRootAttribute("slab_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Slab_type {
        

        private System.Collections.Generic.List<Slab_part_type> slab_partField;
        
        private Empty_type endField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        

        private string hash_order_idField;

        private string nameField;
        
        private Slabtype typeField;
        
        private int stageField;

        private string end_stageField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public override string ToString()
        {
             return Name ?? string.Empty;
        }

        public Slab_type()
        {
            this.hash_order_idField = "-1";
            this.stageField = 1;
            this.end_stageField = "last_stage";
        }
        
        [System.Xml.Serialization.XmlElementAttribute("slab_part")]
        public System.Collections.Generic.List<Slab_part_type> Slab_part {
            get {
                return this.slab_partField;
            }
            set {
                this.slab_partField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName="end")]
        public Empty_type End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlElement> Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer", AttributeName="hash_order_id")]
        [System.ComponentModel.DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this.hash_order_idField;
            }
            set {
                this.hash_order_idField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="type")]
        public Slabtype Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="stage")]
        [System.ComponentModel.DefaultValueAttribute(1)]
        public int Stage {
            get {
                return this.stageField;
            }
            set {
                this.stageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="end_stage")]
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        public string End_stage {
            get {
                return this.end_stageField;
            }
            set {
                this.end_stageField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
}

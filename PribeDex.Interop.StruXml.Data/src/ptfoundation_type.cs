namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;
    using System;
    using System.Collections.Generic;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="ptfoundation_type", Namespace="urn:pribedex", IsNullable=true)]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ptfoundation_type")]
    public class Ptfoundation_type {
        
        private Point_type_3d connection_pointField;
        
        private Point_type_3d directionField;
        
        private object itemField;
        
        private Ptfoundation_ref_type referable_partsField;
        
        private Foundation_insulation_type insulationField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        
        private string hash_order_idField;
        
        private string nameField;
        
        private double bedding_modulusField;
        
        private Foundationsystems_type analythical_systemField;
        
        private string complex_materialField;
        
        private uint fillmodeField;
        
        private uint fillcolorField;
        
        private int slabs_stageField;
        
        private string slabs_end_stageField;
        
        private int point_connections_stageField;
        
        private string point_connections_end_stageField;
        
        private int stageField;
        
        private string end_stageField;
        
        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Ptfoundation_type() {
            this.hash_order_idField = "-1";
            this.nameField = "F";
            this.bedding_modulusField = 10000d;
            this.analythical_systemField = Foundationsystems_type.Simple;
            this.fillmodeField = ((uint)(1));
            this.fillcolorField = ((uint)(0));
            this.slabs_stageField = 1;
            this.slabs_end_stageField = "last_stage";
            this.point_connections_stageField = 1;
            this.point_connections_end_stageField = "last_stage";
            this.stageField = 1;
            this.end_stageField = "last_stage";
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="connection_point")]
        public Point_type_3d Connection_point {
            get {
                return this.connection_pointField;
            }
            set {
                this.connection_pointField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="direction")]
        public Point_type_3d Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("extruded_solid", typeof(Extruded_foundation_type))]
        [System.Xml.Serialization.XmlElementAttribute("polyhedron", typeof(Polyhedron_type))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="referable_parts")]
        public Ptfoundation_ref_type Referable_parts {
            get {
                return this.referable_partsField;
            }
            set {
                this.referable_partsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(ElementName="insulation")]
        public Foundation_insulation_type Insulation {
            get {
                return this.insulationField;
            }
            set {
                this.insulationField = value;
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
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("-1")]
        [System.Xml.Serialization.XmlAttributeAttribute(DataType="integer", AttributeName="hash_order_id")]
        public string Hash_order_id {
            get {
                return this.hash_order_idField;
            }
            set {
                this.hash_order_idField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("F")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="name")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(10000d)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="bedding_modulus")]
        public double Bedding_modulus {
            get {
                return this.bedding_modulusField;
            }
            set {
                this.bedding_modulusField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(Foundationsystems_type.Simple)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="analythical_system")]
        public Foundationsystems_type Analythical_system {
            get {
                return this.analythical_systemField;
            }
            set {
                this.analythical_systemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="complex_material")]
        public string Complex_material {
            get {
                return this.complex_materialField;
            }
            set {
                this.complex_materialField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "1")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fillmode")]
        public uint Fillmode {
            get {
                return this.fillmodeField;
            }
            set {
                this.fillmodeField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(typeof(uint), "0")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="fillcolor")]
        public uint Fillcolor {
            get {
                return this.fillcolorField;
            }
            set {
                this.fillcolorField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(1)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="slabs_stage")]
        public int Slabs_stage {
            get {
                return this.slabs_stageField;
            }
            set {
                this.slabs_stageField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="slabs_end_stage")]
        public string Slabs_end_stage {
            get {
                return this.slabs_end_stageField;
            }
            set {
                this.slabs_end_stageField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(1)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="point_connections_stage")]
        public int Point_connections_stage {
            get {
                return this.point_connections_stageField;
            }
            set {
                this.point_connections_stageField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="point_connections_end_stage")]
        public string Point_connections_end_stage {
            get {
                return this.point_connections_end_stageField;
            }
            set {
                this.point_connections_end_stageField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute(1)]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="stage")]
        public int Stage {
            get {
                return this.stageField;
            }
            set {
                this.stageField = value;
            }
        }
        
        /// <remarks/>
        [System.ComponentModel.DefaultValueAttribute("last_stage")]
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="end_stage")]
        public string End_stage {
            get {
                return this.end_stageField;
            }
            set {
                this.end_stageField = value;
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
    }
}

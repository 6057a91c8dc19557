namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="slab_part_type")]
    [System.Xml.Serialization.XmlRootAttribute("slab_part_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Slab_part_type {
        private System.Collections.Generic.List<Contour_type> contourField;
        
        
        private System.Collections.Generic.List<Location_value> thicknessField;
        
        private Point_type_3d local_posField;
        
        private Point_type_3d local_xField;
        
        private Point_type_3d local_yField;
        
        private System.Collections.Generic.List<Slab_stiffness_record> stiffness_modifiersField;
        
        private Empty_type endField;
        
        private System.Collections.Generic.List<System.Xml.XmlElement> anyField;
        
        private string guidField;
        
        private System.DateTime last_changeField;
        
        private Modification_type actionField;
        

        private string hash_order_idField;

        private string nameField;
        
        private string complex_materialField;
        
        private Ver_align alignmentField;
        
        private double align_offsetField;
        
        private bool align_offsetFieldSpecified;
        
        private double ortho_alfaField;
        
        private bool ortho_alfaFieldSpecified;
        
        private double ortho_ratioField;
        
        private bool ortho_ratioFieldSpecified;
        
        private bool ecc_calcField;
        
        private bool ecc_crackField;
        

        private double refracting_angleField;
        
        private bool refracting_angleFieldSpecified;
        
        private double mesh_sizeField;
        
        private int stageField;

        private string end_stageField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public override string ToString()
        {
             return Name ?? string.Empty;
        }


        public Slab_part_type()
        {
            this.hash_order_idField = "-1";
            this.ecc_calcField = false;
            this.ecc_crackField = false;
            this.mesh_sizeField = 0;
            this.stageField = 1;
            this.end_stageField = "last_stage";
        }

        [System.Xml.Serialization.XmlElementAttribute("contour")]
        public System.Collections.Generic.List<Contour_type> Contour {
            get {
                return this.contourField;
            }
            set {
                this.contourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("thickness")]
        public System.Collections.Generic.List<Location_value> Thickness {
            get {
                return this.thicknessField;
            }
            set {
                this.thicknessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="local_pos")]
        public Point_type_3d Local_pos {
            get {
                return this.local_posField;
            }
            set {
                this.local_posField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="local_x")]
        public Point_type_3d Local_x {
            get {
                return this.local_xField;
            }
            set {
                this.local_xField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="local_y")]
        public Point_type_3d Local_y {
            get {
                return this.local_yField;
            }
            set {
                this.local_yField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("factors", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="stiffness_modifiers")]
        public System.Collections.Generic.List<Slab_stiffness_record> Stiffness_modifiers {
            get {
                return this.stiffness_modifiersField;
            }
            set {
                this.stiffness_modifiersField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="complex_material")]
        public string Complex_material {
            get {
                return this.complex_materialField;
            }
            set {
                this.complex_materialField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="alignment")]
        public Ver_align Alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="align_offset")]
        public double Align_offset {
            get {
                return this.align_offsetField;
            }
            set {
                this.align_offsetField = value;
                this.Align_offsetSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Align_offsetSpecified {
            get {
                return this.align_offsetFieldSpecified;
            }
            set {
                this.align_offsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ortho_alfa")]
        public double Ortho_alfa {
            get {
                return this.ortho_alfaField;
            }
            set {
                this.ortho_alfaField = value;
                this.Ortho_alfaSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Ortho_alfaSpecified {
            get {
                return this.ortho_alfaFieldSpecified;
            }
            set {
                this.ortho_alfaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ortho_ratio")]
        public double Ortho_ratio {
            get {
                return this.ortho_ratioField;
            }
            set {
                this.ortho_ratioField = value;
                this.Ortho_ratioSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Ortho_ratioSpecified {
            get {
                return this.ortho_ratioFieldSpecified;
            }
            set {
                this.ortho_ratioFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ecc_calc")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Ecc_calc {
            get {
                return this.ecc_calcField;
            }
            set {
                this.ecc_calcField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="ecc_crack")]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool Ecc_crack {
            get {
                return this.ecc_crackField;
            }
            set {
                this.ecc_crackField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="refracting_angle")]
        public double Refracting_angle {
            get {
                return this.refracting_angleField;
            }
            set {
                this.refracting_angleField = value;
                this.Refracting_angleSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Refracting_angleSpecified {
            get {
                return this.refracting_angleFieldSpecified;
            }
            set {
                this.refracting_angleFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="mesh_size")]
        [System.ComponentModel.DefaultValueAttribute(0d)]
        public double Mesh_size {
            get {
                return this.mesh_sizeField;
            }
            set {
                this.mesh_sizeField = value;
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
        #region ShouldSerializeMethods

        public virtual bool ShouldSerializeContour()
        {
            return ((this.Contour != null) 
                        && (this.Contour.Count > 0));
        }
        
        public virtual bool ShouldSerializeStiffness_modifiers()
        {
            return ((this.Stiffness_modifiers != null) 
                        && (this.Stiffness_modifiers.Count > 0));
        }
        #endregion
    }
}

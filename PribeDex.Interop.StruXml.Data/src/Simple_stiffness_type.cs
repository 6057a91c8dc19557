using System.Xml;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "urn:pribedex", TypeName = "simple_stiffness_type")]
    [XmlRoot(Namespace = "urn:pribedex", IsNullable = true, ElementName = "simple_stiffness_type")]
    [XmlInclude(typeof(Stiffness_with_friction))]
    public class Simple_stiffness_type
    {
        private Stiff_base_type mov_xField;

        private Stiff_base_type rot_xField;

        private Stiff_base_type mov_yField;

        private Stiff_base_type rot_yField;

        private Stiff_base_type mov_zField;

        private Stiff_base_type rot_zField;

        private Detach_type detachField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttrField;

        public Simple_stiffness_type()
        {
            this.detachField = Detach_type.Item;
        }

        [System.Xml.Serialization.XmlElement(ElementName = "mov_x")]
        public Stiff_base_type Mov_x
        {
            get
            {
                return this.mov_xField;
            }
            set
            {
                this.mov_xField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "rot_x")]
        public Stiff_base_type Rot_x
        {
            get
            {
                return this.rot_xField;
            }
            set
            {
                this.rot_xField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "mov_y")]
        public Stiff_base_type Mov_y
        {
            get
            {
                return this.mov_yField;
            }
            set
            {
                this.mov_yField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "rot_y")]
        public Stiff_base_type Rot_y
        {
            get
            {
                return this.rot_yField;
            }
            set
            {
                this.rot_yField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "mov_z")]
        public Stiff_base_type Mov_z
        {
            get
            {
                return this.mov_zField;
            }
            set
            {
                this.mov_zField = value;
            }
        }

        [System.Xml.Serialization.XmlElement(ElementName = "rot_z")]
        public Stiff_base_type Rot_z
        {
            get
            {
                return this.rot_zField;
            }
            set
            {
                this.rot_zField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "detach")]
        [System.ComponentModel.DefaultValueAttribute(Detach_type.Item)]
        public Detach_type Detach
        {
            get
            {
                return this.detachField;
            }
            set
            {
                this.detachField = value;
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
    }
}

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
    [XmlType(Namespace = "urn:pribedex", TypeName = "stiffness_with_friction")]
    [XmlRoot(Namespace = "urn:pribedex", IsNullable = true, ElementName = "stiffness_with_friction")]
    public class Stiffness_with_friction : Simple_stiffness_type
    {
        private double frictionField;

        private System.Collections.Generic.List<System.Xml.XmlAttribute> anyAttr1Field;

        public Stiffness_with_friction()
        {
            this.frictionField = 0.3D;
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "friction")]
        [System.ComponentModel.DefaultValueAttribute(0.3D)]
        public double Friction
        {
            get
            {
                return this.frictionField;
            }
            set
            {
                this.frictionField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Collections.Generic.List<System.Xml.XmlAttribute> AnyAttr1
        {
            get
            {
                return this.anyAttr1Field;
            }
            set
            {
                this.anyAttr1Field = value;
            }
        }
    }
}

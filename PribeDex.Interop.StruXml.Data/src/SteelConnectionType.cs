using System;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution1"), XmlRoot(ElementName ="steel_joint_typeKnee_solution1")]
    public class Steel_joint_typeKnee_solution1
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution2"), XmlRoot(ElementName = "steel_joint_typeKnee_solution2")]
    public class Steel_joint_typeKnee_solution2
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution3"), XmlRoot(ElementName = "steel_joint_typeKnee_solution3")]
    public class Steel_joint_typeKnee_solution3
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution4"), XmlRoot(ElementName = "steel_joint_typeKnee_solution4")]
    public class Steel_joint_typeKnee_solution4
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution5a"), XmlRoot(ElementName = "steel_joint_typeKnee_solution5a")]
    public class Steel_joint_typeKnee_solution5a
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution5b"), XmlRoot(ElementName = "steel_joint_typeKnee_solution5b")]
    public class Steel_joint_typeKnee_solution5b
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution6a"), XmlRoot(ElementName = "steel_joint_typeKnee_solution6a")]
    public class Steel_joint_typeKnee_solution6a
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution6b"), XmlRoot(ElementName = "steel_joint_typeKnee_solution6b")]
    public class Steel_joint_typeKnee_solution6b
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution7"), XmlRoot(ElementName = "steel_joint_typeKnee_solution7")]
    public class Steel_joint_typeKnee_solution7
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeKnee_solution8"), XmlRoot(ElementName = "steel_joint_typeKnee_solution8")]
    public class Steel_joint_typeKnee_solution8
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType = true, Namespace = "urn:pribedex", TypeName = "steel_joint_typeColumn_splice_solution6"), XmlRoot(ElementName = "steel_joint_typeColumn_splice_solution6")]
    public class Steel_joint_typeColumn_splice_solution6
    {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElement(ElementName = "connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars
        {
            get
            {
                return this.connecting_barsField;
            }
            set
            {
                this.connecting_barsField = value;
            }
        }
    }
}

using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Xml;
using System.Collections.Generic;
using System.ComponentModel;
using System.CodeDom.Compiler;
namespace PribeDex.Interop.StruXml.Data
{
    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlType(Namespace="urn:pribedex", TypeName="sj_component_type")]
    [XmlRootAttribute("sj_component_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Sj_component_type {

        private List<Sj_data_type> recordField;

        private List<Sj_boltline_type> bolt_rowsField;

        private Sj_component_values typeField;

        private Sj_connected_bar_type connected_toField;

        private List<XmlAttribute> anyAttrField;

        [XmlArrayAttribute("record", ElementName="record")]
        [XmlArrayItemAttribute("property", IsNullable=false)]
        public List<Sj_data_type> Record {
            get {
                return this.recordField;
            }
            set {
                this.recordField = value;
            }
        }

        [XmlArrayAttribute("bolt_rows", ElementName="bolt_rows")]
        [XmlArrayItemAttribute("row", IsNullable=false)]
        public List<Sj_boltline_type> Bolt_rows {
            get {
                return this.bolt_rowsField;
            }
            set {
                this.bolt_rowsField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="type")]
        public Sj_component_values Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="connected_to")]
        public Sj_connected_bar_type Connected_to {
            get {
                return this.connected_toField;
            }
            set {
                this.connected_toField = value;
            }
        }

        [XmlAnyAttributeAttribute()]
        public List<XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }

        public virtual bool ShouldSerializeRecord() {
            return Record != null && Record.Count > 0;
        }

        public virtual bool ShouldSerializeBolt_rows() {
            return Bolt_rows != null && Bolt_rows.Count > 0;
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sj_3bars_connection_type")]
    [XmlRootAttribute("sj_3bars_connection_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Sj_3bars_connection_type {

        private Guid_list_type bar1Field;

        private Guid_list_type bar2Field;

        private Guid_list_type bar3Field;

        private List<Sj_3bars_connection_typeLoad_combination> load_combinationField;

        [XmlElementAttribute(ElementName="bar1")]
        public Guid_list_type Bar1 {
            get {
                return this.bar1Field;
            }
            set {
                this.bar1Field = value;
            }
        }

        [XmlElementAttribute(ElementName="bar2")]
        public Guid_list_type Bar2 {
            get {
                return this.bar2Field;
            }
            set {
                this.bar2Field = value;
            }
        }

        [XmlElementAttribute(ElementName="bar3")]
        public Guid_list_type Bar3 {
            get {
                return this.bar3Field;
            }
            set {
                this.bar3Field = value;
            }
        }

        [XmlElementAttribute("load_combination")]
        public List<Sj_3bars_connection_typeLoad_combination> Load_combination {
            get {
                return this.load_combinationField;
            }
            set {
                this.load_combinationField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:pribedex", TypeName="guid_list_type")]
    [XmlRootAttribute("guid_list_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Guid_list_type {

        private string guidField;

        private List<XmlAttribute> anyAttrField;

        [XmlAttributeAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [XmlAnyAttributeAttribute()]
        public List<XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="sj_3bars_connection_typeLoad_combination")]
    [XmlRootAttribute(ElementName="sj_3bars_connection_typeLoad_combination")]
    public class Sj_3bars_connection_typeLoad_combination {

        private Sj_force_type bar1_forcesField;

        private Sj_force_type bar2_forcesField;

        private Sj_force_type bar3_forcesField;

        private string guidField;

        private bool _2nd_order_calculationField;

        private List<XmlAttribute> anyAttrField;

        public Sj_3bars_connection_typeLoad_combination() {
            this._2nd_order_calculationField = false;
        }

        [XmlElementAttribute(ElementName="bar1_forces")]
        public Sj_force_type Bar1_forces {
            get {
                return this.bar1_forcesField;
            }
            set {
                this.bar1_forcesField = value;
            }
        }

        [XmlElementAttribute(ElementName="bar2_forces")]
        public Sj_force_type Bar2_forces {
            get {
                return this.bar2_forcesField;
            }
            set {
                this.bar2_forcesField = value;
            }
        }

        [XmlElementAttribute(ElementName="bar3_forces")]
        public Sj_force_type Bar3_forces {
            get {
                return this.bar3_forcesField;
            }
            set {
                this.bar3_forcesField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool _2nd_order_calculation {
            get {
                return this._2nd_order_calculationField;
            }
            set {
                this._2nd_order_calculationField = value;
            }
        }

        [XmlAnyAttributeAttribute()]
        public List<XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sj_force_type")]
    [XmlRootAttribute("sj_force_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Sj_force_type {

        private double nField;

        private double t_yField;

        private double t_zField;

        private double m_xField;

        private double m_yField;

        private double m_zField;

        private List<XmlAttribute> anyAttrField;

        public Sj_force_type() {
            this.nField = 0;
            this.t_yField = 0;
            this.t_zField = 0;
            this.m_xField = 0;
            this.m_yField = 0;
            this.m_zField = 0;
        }

        [XmlAttributeAttribute(AttributeName="n")]
        [DefaultValueAttribute(0d)]
        public double N {
            get {
                return this.nField;
            }
            set {
                this.nField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="t_y")]
        [DefaultValueAttribute(0d)]
        public double T_y {
            get {
                return this.t_yField;
            }
            set {
                this.t_yField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="t_z")]
        [DefaultValueAttribute(0d)]
        public double T_z {
            get {
                return this.t_zField;
            }
            set {
                this.t_zField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="m_x")]
        [DefaultValueAttribute(0d)]
        public double M_x {
            get {
                return this.m_xField;
            }
            set {
                this.m_xField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="m_y")]
        [DefaultValueAttribute(0d)]
        public double M_y {
            get {
                return this.m_yField;
            }
            set {
                this.m_yField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="m_z")]
        [DefaultValueAttribute(0d)]
        public double M_z {
            get {
                return this.m_zField;
            }
            set {
                this.m_zField = value;
            }
        }

        [XmlAnyAttributeAttribute()]
        public List<XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sj_1bar_connection_type")]
    [XmlRootAttribute("sj_1bar_connection_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Sj_1bar_connection_type {

        private Guid_list_type bar1Field;

        private List<Sj_1bar_connection_typeLoad_combination> load_combinationField;

        [XmlElementAttribute(ElementName="bar1")]
        public Guid_list_type Bar1 {
            get {
                return this.bar1Field;
            }
            set {
                this.bar1Field = value;
            }
        }

        [XmlElementAttribute("load_combination")]
        public List<Sj_1bar_connection_typeLoad_combination> Load_combination {
            get {
                return this.load_combinationField;
            }
            set {
                this.load_combinationField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="sj_1bar_connection_typeLoad_combination")]
    [XmlRootAttribute(ElementName="sj_1bar_connection_typeLoad_combination")]
    public class Sj_1bar_connection_typeLoad_combination {

        private Sj_force_type bar1_forcesField;

        private string guidField;

        private bool _2nd_order_calculationField;

        private List<XmlAttribute> anyAttrField;

        public Sj_1bar_connection_typeLoad_combination() {
            this._2nd_order_calculationField = false;
        }

        [XmlElementAttribute(ElementName="bar1_forces")]
        public Sj_force_type Bar1_forces {
            get {
                return this.bar1_forcesField;
            }
            set {
                this.bar1_forcesField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool _2nd_order_calculation {
            get {
                return this._2nd_order_calculationField;
            }
            set {
                this._2nd_order_calculationField = value;
            }
        }

        [XmlAnyAttributeAttribute()]
        public List<XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sj_2bars_connection_type")]
    [XmlRootAttribute("sj_2bars_connection_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Sj_2bars_connection_type {

        private Guid_list_type bar1Field;

        private Guid_list_type bar2Field;

        private List<Sj_2bars_connection_typeLoad_combination> load_combinationField;

        [XmlElementAttribute(ElementName="bar1")]
        public Guid_list_type Bar1 {
            get {
                return this.bar1Field;
            }
            set {
                this.bar1Field = value;
            }
        }

        [XmlElementAttribute(ElementName="bar2")]
        public Guid_list_type Bar2 {
            get {
                return this.bar2Field;
            }
            set {
                this.bar2Field = value;
            }
        }

        [XmlElementAttribute("load_combination")]
        public List<Sj_2bars_connection_typeLoad_combination> Load_combination {
            get {
                return this.load_combinationField;
            }
            set {
                this.load_combinationField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="sj_2bars_connection_typeLoad_combination")]
    [XmlRootAttribute(ElementName="sj_2bars_connection_typeLoad_combination")]
    public class Sj_2bars_connection_typeLoad_combination {

        private Sj_force_type bar1_forcesField;

        private Sj_force_type bar2_forcesField;

        private string guidField;

        private bool _2nd_order_calculationField;

        private List<XmlAttribute> anyAttrField;

        public Sj_2bars_connection_typeLoad_combination() {
            this._2nd_order_calculationField = false;
        }

        [XmlElementAttribute(ElementName="bar1_forces")]
        public Sj_force_type Bar1_forces {
            get {
                return this.bar1_forcesField;
            }
            set {
                this.bar1_forcesField = value;
            }
        }

        [XmlElementAttribute(ElementName="bar2_forces")]
        public Sj_force_type Bar2_forces {
            get {
                return this.bar2_forcesField;
            }
            set {
                this.bar2_forcesField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [XmlAttributeAttribute()]
        [DefaultValueAttribute(false)]
        public bool _2nd_order_calculation {
            get {
                return this._2nd_order_calculationField;
            }
            set {
                this._2nd_order_calculationField = value;
            }
        }

        [XmlAnyAttributeAttribute()]
        public List<XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="urn:pribedex", TypeName="steel_joint_type")]
    [XmlRootAttribute("steel_joint_type", Namespace="urn:pribedex", IsNullable=true)]
    public class Steel_joint_type {

        private object itemField;

        private List<Sj_component_type> topologyField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private string nameField;

        private int versionField;

        private List<XmlAttribute> anyAttrField;

        public Steel_joint_type() {
            this.hash_order_idField = "-1";
            this.nameField = "SJ";
            this.versionField = 1;
        }

        [XmlElementAttribute("beam_splice_solution1", typeof(Steel_joint_typeBeam_splice_solution1))]
        [XmlElementAttribute("beam_splice_solution2", typeof(Steel_joint_typeBeam_splice_solution2))]
        [XmlElementAttribute("beam_splice_solution3", typeof(Steel_joint_typeBeam_splice_solution3))]
        [XmlElementAttribute("beam_splice_solution4", typeof(Steel_joint_typeBeam_splice_solution4))]
        [XmlElementAttribute("beam_splice_solution5", typeof(Steel_joint_typeBeam_splice_solution5))]
        [XmlElementAttribute("beam_splice_solution6", typeof(Steel_joint_typeBeam_splice_solution6))]
        [XmlElementAttribute("beam_splice_solution7", typeof(Steel_joint_typeBeam_splice_solution7))]
        [XmlElementAttribute("beam_to_beam_solution1", typeof(Steel_joint_typeBeam_to_beam_solution1))]
        [XmlElementAttribute("beam_to_beam_solution2", typeof(Steel_joint_typeBeam_to_beam_solution2))]
        [XmlElementAttribute("beam_to_beam_solution3", typeof(Steel_joint_typeBeam_to_beam_solution3))]
        [XmlElementAttribute("beam_to_beam_solution4", typeof(Steel_joint_typeBeam_to_beam_solution4))]
        [XmlElementAttribute("beam_to_beam_solution5", typeof(Steel_joint_typeBeam_to_beam_solution5))]
        [XmlElementAttribute("beam_to_column_solution1", typeof(Steel_joint_typeBeam_to_column_solution1))]
        [XmlElementAttribute("beam_to_column_solution2", typeof(Steel_joint_typeBeam_to_column_solution2))]
        [XmlElementAttribute("beam_to_column_solution3", typeof(Steel_joint_typeBeam_to_column_solution3))]
        [XmlElementAttribute("beam_to_column_solution4", typeof(Steel_joint_typeBeam_to_column_solution4))]
        [XmlElementAttribute("beam_to_column_solution5a", typeof(Steel_joint_typeBeam_to_column_solution5a))]
        [XmlElementAttribute("beam_to_column_solution5b", typeof(Steel_joint_typeBeam_to_column_solution5b))]
        [XmlElementAttribute("beam_to_column_solution6", typeof(Steel_joint_typeBeam_to_column_solution6))]
        [XmlElementAttribute("beam_to_column_solution7", typeof(Steel_joint_typeBeam_to_column_solution7))]
        [XmlElementAttribute("beam_to_column_solution8", typeof(Steel_joint_typeBeam_to_column_solution8))]
        [XmlElementAttribute("bracing_solution1k", typeof(Steel_joint_typeBracing_solution1k))]
        [XmlElementAttribute("bracing_solution1x", typeof(Steel_joint_typeBracing_solution1x))]
        [XmlElementAttribute("bracing_solution1y", typeof(Steel_joint_typeBracing_solution1y))]
        [XmlElementAttribute("bracing_solution2k", typeof(Steel_joint_typeBracing_solution2k))]
        [XmlElementAttribute("bracing_solution2x", typeof(Steel_joint_typeBracing_solution2x))]
        [XmlElementAttribute("bracing_solution2y", typeof(Steel_joint_typeBracing_solution2y))]
        [XmlElementAttribute("bracing_solution3k", typeof(Steel_joint_typeBracing_solution3k))]
        [XmlElementAttribute("bracing_solution3x", typeof(Steel_joint_typeBracing_solution3x))]
        [XmlElementAttribute("bracing_solution3y", typeof(Steel_joint_typeBracing_solution3y))]
        [XmlElementAttribute("bracing_solution4", typeof(Steel_joint_typeBracing_solution4))]
        [XmlElementAttribute("bracing_solution5", typeof(Steel_joint_typeBracing_solution5))]
        [XmlElementAttribute("bracing_solution6", typeof(Steel_joint_typeBracing_solution6))]
        [XmlElementAttribute("column_base_solution1", typeof(Steel_joint_typeColumn_base_solution1))]
        [XmlElementAttribute("column_base_solution2", typeof(Steel_joint_typeColumn_base_solution2))]
        [XmlElementAttribute("column_splice_solution1", typeof(Steel_joint_typeColumn_splice_solution1))]
        [XmlElementAttribute("column_splice_solution2", typeof(Steel_joint_typeColumn_splice_solution2))]
        [XmlElementAttribute("column_splice_solution3", typeof(Steel_joint_typeColumn_splice_solution3))]
        [XmlElementAttribute("column_splice_solution4", typeof(Steel_joint_typeColumn_splice_solution4))]
        [XmlElementAttribute("column_splice_solution5", typeof(Steel_joint_typeColumn_splice_solution5))]
        [XmlElementAttribute("column_splice_solution6", typeof(Steel_joint_typeColumn_splice_solution6))]
        [XmlElementAttribute("knee_solution1", typeof(Steel_joint_typeKnee_solution1))]
        [XmlElementAttribute("knee_solution2", typeof(Steel_joint_typeKnee_solution2))]
        [XmlElementAttribute("knee_solution3", typeof(Steel_joint_typeKnee_solution3))]
        [XmlElementAttribute("knee_solution4", typeof(Steel_joint_typeKnee_solution4))]
        [XmlElementAttribute("knee_solution5a", typeof(Steel_joint_typeKnee_solution5a))]
        [XmlElementAttribute("knee_solution5b", typeof(Steel_joint_typeKnee_solution5b))]
        [XmlElementAttribute("knee_solution6a", typeof(Steel_joint_typeKnee_solution6a))]
        [XmlElementAttribute("knee_solution6b", typeof(Steel_joint_typeKnee_solution6b))]
        [XmlElementAttribute("knee_solution7", typeof(Steel_joint_typeKnee_solution7))]
        [XmlElementAttribute("knee_solution8", typeof(Steel_joint_typeKnee_solution8))]
        public object Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }

        [XmlArrayAttribute("topology", ElementName="topology")]
        [XmlArrayItemAttribute("component", IsNullable=false)]
        public List<Sj_component_type> Topology {
            get {
                return this.topologyField;
            }
            set {
                this.topologyField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="last_change")]
        public System.DateTime Last_change {
            get {
                return this.last_changeField;
            }
            set {
                this.last_changeField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="action")]
        public Modification_type Action {
            get {
                return this.actionField;
            }
            set {
                this.actionField = value;
            }
        }

        [XmlAttributeAttribute(DataType="integer", AttributeName="hash_order_id")]
        [DefaultValueAttribute("-1")]
        public string Hash_order_id {
            get {
                return this.hash_order_idField;
            }
            set {
                this.hash_order_idField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="name")]
        [DefaultValueAttribute("SJ")]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [XmlAttributeAttribute(AttributeName="version")]
        [DefaultValueAttribute(1)]
        public int Version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }

        [XmlAnyAttributeAttribute()]
        public List<XmlAttribute> AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }

        public virtual bool ShouldSerializeTopology() {
            return Topology != null && Topology.Count > 0;
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="steel_joint_typeBeam_splice_solution1")]
    [XmlRootAttribute(ElementName="steel_joint_typeBeam_splice_solution1")]
    public class Steel_joint_typeBeam_splice_solution1 {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElementAttribute(ElementName="connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars {
            get {
                return this.connecting_barsField;
            }
            set {
                this.connecting_barsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="steel_joint_typeBeam_splice_solution2")]
    [XmlRootAttribute(ElementName="steel_joint_typeBeam_splice_solution2")]
    public class Steel_joint_typeBeam_splice_solution2 {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElementAttribute(ElementName="connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars {
            get {
                return this.connecting_barsField;
            }
            set {
                this.connecting_barsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="steel_joint_typeBeam_splice_solution3")]
    [XmlRootAttribute(ElementName="steel_joint_typeBeam_splice_solution3")]
    public class Steel_joint_typeBeam_splice_solution3 {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElementAttribute(ElementName="connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars {
            get {
                return this.connecting_barsField;
            }
            set {
                this.connecting_barsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="steel_joint_typeBeam_splice_solution4")]
    [XmlRootAttribute(ElementName="steel_joint_typeBeam_splice_solution4")]
    public class Steel_joint_typeBeam_splice_solution4 {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElementAttribute(ElementName="connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars {
            get {
                return this.connecting_barsField;
            }
            set {
                this.connecting_barsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="steel_joint_typeBeam_splice_solution5")]
    [XmlRootAttribute(ElementName="steel_joint_typeBeam_splice_solution5")]
    public class Steel_joint_typeBeam_splice_solution5 {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElementAttribute(ElementName="connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars {
            get {
                return this.connecting_barsField;
            }
            set {
                this.connecting_barsField = value;
            }
        }
    }

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="steel_joint_typeBeam_splice_solution6")]
    [XmlRootAttribute(ElementName="steel_joint_typeBeam_splice_solution6")]
    public class Steel_joint_typeBeam_splice_solution6 {

        private Sj_2bars_connection_type connecting_barsField;

        [XmlElementAttribute(ElementName="connecting_bars")]
        public Sj_2bars_connection_type Connecting_bars {
            get {
                return this.connecting_barsField;
            }
            set {
                this.connecting_barsField = value;
            }
        }
    }
}

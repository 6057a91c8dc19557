using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace PribeDex.Interop.StruXml.Data
{
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "urn:pribedex", TypeName = "diaphragm_type"), XmlRoot (Namespace = "urn:pribedex", IsNullable = true, ElementName = "diaphragm_type")]
    public class Diaphragm_type
    {

        private Region_type regionField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private string nameField;

        private int stageField;

        private string end_stageField;

        private List<System.Xml.XmlAttribute> anyAttrField;

        public Diaphragm_type()
        {
            //default values
            this.hash_order_idField = "-1";
            this.nameField = "FS";
            this.stageField = 1;
            this.end_stageField = "last_stage";

        }

        [XmlElement(ElementName = "region")]
        public Region_type Region
        {
            get
            {
                return this.regionField;
            }
            set
            {
                this.regionField = value;
            }
        }

        [XmlAttribute(AttributeName = "guid")]
        public string Guid
        {
            get
            {
                return this.guidField;
            }
            set
            {
                this.guidField = value;
            }
        }

        [XmlAttribute(AttributeName = "last_change")]
        public System.DateTime Last_change
        {
            get
            {
                return this.last_changeField;
            }
            set
            {
                this.last_changeField = value;
            }
        }

        [XmlAttribute(AttributeName = "action")]
        public Modification_type Action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        [XmlAttribute(AttributeName = "hash_order_id", DataType = "integer")]
        [DefaultValue("-1")]
        public string Hash_order_id
        {
            get
            {
                return this.hash_order_idField;
            }
            set
            {
                this.hash_order_idField = value;
            }
        }

        [XmlAttribute(AttributeName = "name")]
        [DefaultValue("FS")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute(AttributeName = "stage")]
        [DefaultValue(1)]
        public int Stage
        {
            get
            {
                return this.stageField;
            }
            set
            {
                this.stageField = value;
            }
        }

        [XmlAttribute(AttributeName = "end_stage")]
        [DefaultValue("last_stage")]
        public string End_stage
        {
            get
            {
                return this.end_stageField;
            }
            set
            {
                this.end_stageField = value;
            }
        }

        [XmlAnyAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttr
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "stiffness_matrix_2_type")]
    [XmlRoot(Namespace = "urn:pribedex", IsNullable = true, ElementName = "stiffness_matrix_2_type")]
    public class Stiffness_matrix_2_type
    {

        private double xzField;

        private double yzField;

        private List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "xz")]
        public double Xz
        {
            get
            {
                return this.xzField;
            }
            set
            {
                this.xzField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "yz")]
        public double Yz
        {
            get
            {
                return this.yzField;
            }
            set
            {
                this.yzField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttr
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "stiffness_matrix_4_type")]
    [XmlRoot(Namespace = "urn:pribedex", IsNullable = true, ElementName = "stiffness_matrix_4_type")]
    public class Stiffness_matrix_4_type
    {

        private double xxField;

        private double xyField;

        private double yyField;

        private double gxyField;

        private List<System.Xml.XmlAttribute> anyAttrField;

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "xx")]
        public double Xx
        {
            get
            {
                return this.xxField;
            }
            set
            {
                this.xxField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "xy")]
        public double Xy
        {
            get
            {
                return this.xyField;
            }
            set
            {
                this.xyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "yy")]
        public double Yy
        {
            get
            {
                return this.yyField;
            }
            set
            {
                this.yyField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName = "gxy")]
        public double Gxy
        {
            get
            {
                return this.gxyField;
            }
            set
            {
                this.gxyField = value;
            }
        }

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttr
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

    [Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace = "urn:pribedex", TypeName = "virtual_shell_type"), XmlRoot(Namespace = "urn:pribedex", IsNullable = true, ElementName = "virtual_shell_type")]
    public class Virtual_shell_type
    {

        private Region_type regionField;

        private Point_type_3d local_posField;

        private Point_type_3d local_xField;

        private Point_type_3d local_yField;

        private Stiffness_matrix_4_type membrane_stiffnessField;

        private Stiffness_matrix_4_type flexural_stiffnessField;

        private Stiffness_matrix_2_type shear_stiffnessField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private string nameField;

        private double densityField;

        private double t1Field;

        private double t2Field;

        private double alfa_1Field;

        private double alfa_2Field;

        private double mesh_sizeField;

        private bool ignore_in_st_imp_calculationField;

        private int stageField;

        private string end_stageField;

        private List<System.Xml.XmlAttribute> anyAttrField;

        public Virtual_shell_type()
        {
            //default values
            this.hash_order_idField = "-1";
            this.nameField = "FS";
            this.mesh_sizeField = 0d;
            this.ignore_in_st_imp_calculationField = false;
            this.stageField = 1;
            this.end_stageField = "last_stage";
        }

        [XmlElement(ElementName = "region")]
        public Region_type Region
        {
            get
            {
                return this.regionField;
            }
            set
            {
                this.regionField = value;
            }
        }

        [XmlElement(ElementName = "local_pos")]
        public Point_type_3d Local_pos
        {
            get
            {
                return this.local_posField;
            }
            set
            {
                this.local_posField = value;
            }
        }

        [XmlElement(ElementName = "local_x")]
        public Point_type_3d Local_x
        {
            get
            {
                return this.local_xField;
            }
            set
            {
                this.local_xField = value;
            }
        }

        [XmlElement(ElementName = "local_y")]
        public Point_type_3d Local_y
        {
            get
            {
                return this.local_yField;
            }
            set
            {
                this.local_yField = value;
            }
        }

        [XmlElement(ElementName = "membrane_stiffness")]
        public Stiffness_matrix_4_type Membrane_stiffness
        {
            get
            {
                return this.membrane_stiffnessField;
            }
            set
            {
                this.membrane_stiffnessField = value;
            }
        }

        [XmlElement(ElementName = "flexural_stiffness")]
        public Stiffness_matrix_4_type Flexural_stiffness
        {
            get
            {
                return this.flexural_stiffnessField;
            }
            set
            {
                this.flexural_stiffnessField = value;
            }
        }

        [XmlElement(ElementName = "shear_stiffness")]
        public Stiffness_matrix_2_type Shear_stiffness
        {
            get
            {
                return this.shear_stiffnessField;
            }
            set
            {
                this.shear_stiffnessField = value;
            }
        }

        [XmlAttribute(AttributeName = "guid")]
        public string Guid
        {
            get
            {
                return this.guidField;
            }
            set
            {
                this.guidField = value;
            }
        }

        [XmlAttribute(AttributeName = "last_change")]
        public System.DateTime Last_change
        {
            get
            {
                return this.last_changeField;
            }
            set
            {
                this.last_changeField = value;
            }
        }

        [XmlAttribute(AttributeName = "action")]
        public Modification_type Action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        [XmlAttribute(AttributeName = "hash_order_id", DataType = "integer")]
        [DefaultValue("-1")]
        public string Hash_order_id
        {
            get
            {
                return this.hash_order_idField;
            }
            set
            {
                this.hash_order_idField = value;
            }
        }

        [XmlAttribute(AttributeName = "name")]
        [DefaultValue("FS")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute(AttributeName = "density")]
        public double Density
        {
            get
            {
                return this.densityField;
            }
            set
            {
                this.densityField = value;
            }
        }

        [XmlAttribute(AttributeName = "t1")]
        public double T1
        {
            get
            {
                return this.t1Field;
            }
            set
            {
                this.t1Field = value;
            }
        }

        [XmlAttribute(AttributeName = "t2")]
        public double T2
        {
            get
            {
                return this.t2Field;
            }
            set
            {
                this.t2Field = value;
            }
        }

        [XmlAttribute(AttributeName = "alfa_1")]
        public double Alfa_1
        {
            get
            {
                return this.alfa_1Field;
            }
            set
            {
                this.alfa_1Field = value;
            }
        }

        [XmlAttribute(AttributeName = "alfa_2")]
        public double Alfa_2
        {
            get
            {
                return this.alfa_2Field;
            }
            set
            {
                this.alfa_2Field = value;
            }
        }

        [XmlAttribute(AttributeName = "mesh_size")]
        [DefaultValue(0d)]
        public double Mesh_size
        {
            get
            {
                return this.mesh_sizeField;
            }
            set
            {
                this.mesh_sizeField = value;
            }
        }

        [XmlAttribute(AttributeName = "ignore_in_st_imp_calculation")]
        [DefaultValue(false)]
        public bool Ignore_in_st_imp_calculation
        {
            get
            {
                return this.ignore_in_st_imp_calculationField;
            }
            set
            {
                this.ignore_in_st_imp_calculationField = value;
            }
        }

        [XmlAttribute(AttributeName = "stage")]
        [DefaultValue(1)]
        public int Stage
        {
            get
            {
                return this.stageField;
            }
            set
            {
                this.stageField = value;
            }
        }

        [XmlAttribute(AttributeName = "end_stage")]
        [DefaultValue("last_stage")]
        public string End_stage
        {
            get
            {
                return this.end_stageField;
            }
            set
            {
                this.end_stageField = value;
            }
        }

        [XmlAnyAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttr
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "virtual_bar_type")]
    [XmlRoot(Namespace = "urn:pribedex", IsNullable = true, ElementName = "virtual_bar_type")]
    public class Virtual_bar_type
    {

        private Edge_type edgeField;

        private Point_type_3d localyField;

        private List<Connectivity_type> connectivityField;

        private Simple_truss_chr_type truss_behaviourField;

        private string guidField;

        private System.DateTime last_changeField;

        private Modification_type actionField;

        private string hash_order_idField;

        private string nameField;

        private double aeField;

        private double unit_massField;

        private double itGField;

        private double i1EField;

        private double i2EField;

        private int stageField;

        private string end_stageField;

        private List<System.Xml.XmlAttribute> anyAttrField;

        public Virtual_bar_type()
        {
            //default values
            this.hash_order_idField = "-1";
            this.nameField = "BF";
            this.unit_massField = 0d;
            this.itGField = 10000000d;
            this.i1EField = 10000000d;
            this.i2EField = 10000000d;
            this.stageField = 1;
            this.end_stageField = "last_stage";
        }

        [XmlElement(ElementName = "edge")]
        public Edge_type Edge
        {
            get
            {
                return this.edgeField;
            }
            set
            {
                this.edgeField = value;
            }
        }

        [XmlElement("local-y")]
        public Point_type_3d Localy
        {
            get
            {
                return this.localyField;
            }
            set
            {
                this.localyField = value;
            }
        }

        [XmlElement("connectivity")]
        public List<Connectivity_type> Connectivity
        {
            get
            {
                return this.connectivityField;
            }
            set
            {
                this.connectivityField = value;
            }
        }

        [XmlElement(ElementName = "truss_behaviour")]
        public Simple_truss_chr_type Truss_behaviour
        {
            get
            {
                return this.truss_behaviourField;
            }
            set
            {
                this.truss_behaviourField = value;
            }
        }

        [XmlAttribute(AttributeName = "guid")]
        public string Guid
        {
            get
            {
                return this.guidField;
            }
            set
            {
                this.guidField = value;
            }
        }

        [XmlAttribute(AttributeName = "last_change")]
        public System.DateTime Last_change
        {
            get
            {
                return this.last_changeField;
            }
            set
            {
                this.last_changeField = value;
            }
        }

        [XmlAttribute(AttributeName = "action")]
        public Modification_type Action
        {
            get
            {
                return this.actionField;
            }
            set
            {
                this.actionField = value;
            }
        }

        [XmlAttribute(AttributeName = "hash_order_id", DataType = "integer")]
        [DefaultValue("-1")]
        public string Hash_order_id
        {
            get
            {
                return this.hash_order_idField;
            }
            set
            {
                this.hash_order_idField = value;
            }
        }

        [XmlAttribute(AttributeName = "name")]
        [DefaultValue("BF")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        [XmlAttribute()]
        public double AE
        {
            get
            {
                return this.aeField;
            }
            set
            {
                this.aeField = value;
            }
        }

        [XmlAttribute(AttributeName = "unit_mass")]
        [DefaultValue(0d)]
        public double Unit_mass
        {
            get
            {
                return unit_massField;
            }
            set
            {
                unit_massField = value;
            }
        }

        [XmlAttribute()]
        [DefaultValue(10000000d)]
        public double ItG
        {
            get
            {
                return this.itGField;
            }
            set
            {
                this.itGField = value;
            }
        }

        [XmlAttribute()]
        [DefaultValue(10000000d)]
        public double I1E
        {
            get
            {
                return this.i1EField;
            }
            set
            {
                this.i1EField = value;
            }
        }

        [XmlAttribute()]
        [DefaultValue(10000000d)]
        public double I2E
        {
            get
            {
                return this.i2EField;
            }
            set
            {
                this.i2EField = value;
            }
        }

        [XmlAttribute(AttributeName = "stage")]
        [DefaultValue(1)]
        public int Stage
        {
            get
            {
                return this.stageField;
            }
            set
            {
                this.stageField = value;
            }
        }

        [XmlAttribute(AttributeName = "end_stage")]
        [DefaultValue("last_stage")]
        public string End_stage
        {
            get
            {
                return this.end_stageField;
            }
            set
            {
                this.end_stageField = value;
            }
        }

        [XmlAnyAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttr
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

    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "urn:pribedex", TypeName = "connectivity_type")]
    [XmlRoot(Namespace = "urn:pribedex", IsNullable = true, ElementName = "connectivity_type")]
    public class Connectivity_type
    {

        private bool m_xField;

        private double m_x_releaseField;

        private bool m_yField;

        private double m_y_releaseField;

        private bool m_zField;

        private double m_z_releaseField;

        private bool r_xField;

        private double r_x_releaseField;

        private bool r_yField;

        private double r_y_releaseField;

        private bool r_zField;

        private double r_z_releaseField;

        private List<System.Xml.XmlAttribute> anyAttrField;

        public Connectivity_type()
        {
            //default values
            this.m_x_releaseField = 0;
            this.m_y_releaseField = 0;
            this.m_z_releaseField = 0;
            this.r_x_releaseField = 0;
            this.r_y_releaseField = 0;
            this.r_z_releaseField = 0;
        }

        [XmlAttribute(AttributeName = "m_x")]
        public bool M_x
        {
            get
            {
                return this.m_xField;
            }
            set
            {
                this.m_xField = value;
            }
        }

        [XmlAttribute(AttributeName = "m_x_release")]
        [DefaultValue(0D)]
        public double M_x_release
        {
            get
            {
                return this.m_x_releaseField;
            }
            set
            {
                this.m_x_releaseField = value;
            }
        }

        [XmlAttribute(AttributeName = "m_y")]
        public bool M_y
        {
            get
            {
                return this.m_yField;
            }
            set
            {
                this.m_yField = value;
            }
        }

        [XmlAttribute(AttributeName = "m_y_release")]
        [DefaultValue(0D)]
        public double M_y_release
        {
            get
            {
                return this.m_y_releaseField;
            }
            set
            {
                this.m_y_releaseField = value;
            }
        }

        [XmlAttribute(AttributeName = "m_z")]
        public bool M_z
        {
            get
            {
                return this.m_zField;
            }
            set
            {
                this.m_zField = value;
            }
        }

        [XmlAttribute(AttributeName = "m_z_release")]
        [DefaultValue(0D)]
        public double M_z_release
        {
            get
            {
                return this.m_z_releaseField;
            }
            set
            {
                this.m_z_releaseField = value;
            }
        }

        [XmlAttribute(AttributeName = "r_x")]
        public bool R_x
        {
            get
            {
                return this.r_xField;
            }
            set
            {
                this.r_xField = value;
            }
        }

        [XmlAttribute(AttributeName = "r_x_release")]
        [DefaultValue(0D)]
        public double R_x_release
        {
            get
            {
                return this.r_x_releaseField;
            }
            set
            {
                this.r_x_releaseField = value;
            }
        }

        [XmlAttribute(AttributeName = "r_y")]
        public bool R_y
        {
            get
            {
                return this.r_yField;
            }
            set
            {
                this.r_yField = value;
            }
        }

        [XmlAttribute(AttributeName = "r_y_release")]
        [DefaultValue(0D)]
        public double R_y_release
        {
            get
            {
                return this.r_y_releaseField;
            }
            set
            {
                this.r_y_releaseField = value;
            }
        }

        [XmlAttribute(AttributeName = "r_z")]
        public bool R_z
        {
            get
            {
                return this.r_zField;
            }
            set
            {
                this.r_zField = value;
            }
        }

        [XmlAttribute(AttributeName = "r_z_release")]
        [DefaultValue(0D)]
        public double R_z_release
        {
            get
            {
                return this.r_z_releaseField;
            }
            set
            {
                this.r_z_releaseField = value;
            }
        }

        [XmlAnyAttribute()]
        public List<System.Xml.XmlAttribute> AnyAttr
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

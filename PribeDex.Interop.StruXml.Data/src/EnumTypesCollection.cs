namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="modification_type")]
    public enum Modification_type {
        [System.Xml.Serialization.XmlEnumAttribute("create")]
        Create,
        
        [System.Xml.Serialization.XmlEnumAttribute("reference")]
        Reference,
        
        [System.Xml.Serialization.XmlEnumAttribute("new")]
        aNew,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="direction_type")]
    public enum Direction_type {
        X,
        
        Y,
        
        Z,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="auto_force_sign_type")]
    public enum Auto_force_sign_type {
        [System.Xml.Serialization.XmlEnumAttribute("positive")]
        Positive,
        
        [System.Xml.Serialization.XmlEnumAttribute("negative")]
        Negative,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="auto_force_type_type")]
    public enum Auto_force_type_type {
        [System.Xml.Serialization.XmlEnumAttribute("normal")]
        Normal,
        
        [System.Xml.Serialization.XmlEnumAttribute("shear")]
        Shear,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="force_load_type")]
    public enum Force_load_type {
        [System.Xml.Serialization.XmlEnumAttribute("force")]
        Force,
        
        [System.Xml.Serialization.XmlEnumAttribute("moment")]
        Moment,
        
        /// <summary>The name the load converter reads force loads under.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        LINEAR = Force,
        
        /// <summary>The name the load converter reads moment loads under.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        QUADRATIC = Moment,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="load_dir_type")]
    public enum Load_dir_type {
        [System.Xml.Serialization.XmlEnumAttribute("constant")]
        Constant,
        
        [System.Xml.Serialization.XmlEnumAttribute("changing")]
        Changing,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="edgetype")]
    public enum Edgetype {
        [System.Xml.Serialization.XmlEnumAttribute("")]
        CATEGORY_NOT_SET,
        
        [System.Xml.Serialization.XmlEnumAttribute("line")]
        LINE,
        
        [System.Xml.Serialization.XmlEnumAttribute("arc")]
        ARC,
        
        [System.Xml.Serialization.XmlEnumAttribute("circle")]
        CIRCLE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="eurocodetype")]
    public enum Eurocodetype {
        EN,
        
        CN,
        
        CZ,
        
        DK,
        
        [System.Xml.Serialization.XmlEnumAttribute("finnish")]
        Finnish,
        
        GD,
        
        IN,
        
        NL,
        
        RO,
        
        RUS,
        
        SG,
        
        TR,
        
        UK,
        
        USA,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="detach_type")]
    public enum Detach_type {
        [System.Xml.Serialization.XmlEnumAttribute("")]
        Item,
        
        fixed_x,
        
        fixed_y,
        
        fixed_z,
        
        fixed_xy,
        
        fixed_xz,
        
        fixed_yz,
        
        fixed_xyz,
        
        [System.Xml.Serialization.XmlEnumAttribute("det_none")]
        Det_none,
        
        [System.Xml.Serialization.XmlEnumAttribute("det_left")]
        Det_left,
        
        [System.Xml.Serialization.XmlEnumAttribute("det_right")]
        Det_right,
        
        [System.Xml.Serialization.XmlEnumAttribute("det_top")]
        Det_top,
        
        [System.Xml.Serialization.XmlEnumAttribute("det_bottom")]
        Det_bottom,
        
        [System.Xml.Serialization.XmlEnumAttribute("det_horz_center")]
        Det_horz_center,
        
        [System.Xml.Serialization.XmlEnumAttribute("det_vert_center")]
        Det_vert_center,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="displaymodes")]
    public enum Displaymodes {
        [System.Xml.Serialization.XmlEnumAttribute("wireframe")]
        Wireframe,
        
        [System.Xml.Serialization.XmlEnumAttribute("shaded")]
        Shaded,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="lengthunit_type")]
    public enum Lengthunit_type {
        M,
        
        [System.Xml.Serialization.XmlEnumAttribute("cm")]
        Cm,
        
        [System.Xml.Serialization.XmlEnumAttribute("mm")]
        Mm,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="angleunit_type")]
    public enum Angleunit_type {
        [System.Xml.Serialization.XmlEnumAttribute("rad")]
        Rad,
        
        [System.Xml.Serialization.XmlEnumAttribute("deg")]
        Deg,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="halign_type")]
    public enum Halign_type {
        [System.Xml.Serialization.XmlEnumAttribute("left")]
        Left,
        
        [System.Xml.Serialization.XmlEnumAttribute("centered")]
        Centered,
        
        [System.Xml.Serialization.XmlEnumAttribute("right")]
        Right,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="arrowtype_type")]
    public enum Arrowtype_type {
        [System.Xml.Serialization.XmlEnumAttribute("tick")]
        Tick,
        
        [System.Xml.Serialization.XmlEnumAttribute("arrow")]
        Arrow,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="foundationsystems_type")]
    public enum Foundationsystems_type {
        [System.Xml.Serialization.XmlEnumAttribute("simple")]
        Simple,
        
        [System.Xml.Serialization.XmlEnumAttribute("from_soil")]
        From_soil,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="cs_part_type")]
    public enum Cs_part_type {
        [System.Xml.Serialization.XmlEnumAttribute("only_in_this_stage")]
        Only_in_this_stage,
        
        [System.Xml.Serialization.XmlEnumAttribute("from_this_stage_on")]
        From_this_stage_on,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sj_component_values")]
    public enum Sj_component_values {
        [System.Xml.Serialization.XmlEnumAttribute("plate")]
        Plate,
        
        [System.Xml.Serialization.XmlEnumAttribute("bolts")]
        Bolts,
        
        [System.Xml.Serialization.XmlEnumAttribute("weld")]
        Weld,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sj_connected_bar_type")]
    public enum Sj_connected_bar_type {
        [System.Xml.Serialization.XmlEnumAttribute("bar1")]
        Bar1,
        
        [System.Xml.Serialization.XmlEnumAttribute("bar2")]
        Bar2,
        
        [System.Xml.Serialization.XmlEnumAttribute("bar3")]
        Bar3,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="beamtype")]
    public enum Beamtype {
        [System.Xml.Serialization.XmlEnumAttribute("beam")]
        Beam,
        
        [System.Xml.Serialization.XmlEnumAttribute("column")]
        Column,
        
        [System.Xml.Serialization.XmlEnumAttribute("truss")]
        Truss,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sectiontype")]
    public enum Sectiontype {
        D,
        
        DR,
        
        L,
        
        LM,
        
        R,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="fd_mat_type")]
    public enum Fd_mat_type {
        [System.Xml.Serialization.XmlEnumAttribute("concrete")]
        Concrete,
        
        [System.Xml.Serialization.XmlEnumAttribute("steel")]
        Steel,
        
        [System.Xml.Serialization.XmlEnumAttribute("wood")]
        Wood,
        
        [System.Xml.Serialization.XmlEnumAttribute("foam")]
        Foam,
        
        STEEL,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="loadcasetype_type")]
    public enum Loadcasetype_type {
        [System.Xml.Serialization.XmlEnumAttribute("static")]
        Static = 1,
        
        [System.Xml.Serialization.XmlEnumAttribute("dead_load")]
        Dead_load = 2,
        
        [System.Xml.Serialization.XmlEnumAttribute("shrinkage")]
        Shrinkage = 3,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_max")]
        Seis_max = 4,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_sxp")]
        Seis_sxp = 5,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_sxm")]
        Seis_sxm = 6,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_syp")]
        Seis_syp = 7,
        
        [System.Xml.Serialization.XmlEnumAttribute("seis_sym")]
        Seis_sym = 8,
        
        [System.Xml.Serialization.XmlEnumAttribute("soil_dead_load")]
        Soil_dead_load = 9,
        
        [System.Xml.Serialization.XmlEnumAttribute("prestressing")]
        Prestressing = 10,
        
        [System.Xml.Serialization.XmlEnumAttribute("fire")]
        Fire = 11,
        
        [System.Xml.Serialization.XmlEnumAttribute("deviation")]
        Deviation = 12,
        
        [System.Xml.Serialization.XmlEnumAttribute("notional")]
        Notional = 13,
        
        [System.Xml.Serialization.XmlEnumAttribute("pile")]
        Pile = 14,
        
        TYPE_CASE_STANDARD,
        
        TYPE_CASE_DEAD,
        
        TYPE_CASE_PRETENSING,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="loadcasedurationtype")]
    public enum Loadcasedurationtype {
        [System.Xml.Serialization.XmlEnumAttribute("permanent")]
        Permanent,
        
        [System.Xml.Serialization.XmlEnumAttribute("longterm")]
        Longterm,
        
        [System.Xml.Serialization.XmlEnumAttribute("mediumterm")]
        Mediumterm,
        
        [System.Xml.Serialization.XmlEnumAttribute("shortterm")]
        Shortterm,
        
        [System.Xml.Serialization.XmlEnumAttribute("instantaneous")]
        Instantaneous,
        
        SHORT_LONG,
        
        SHORT_MEDIUM,
        
        MEDIUM_LONG,
        
        LONG_LONG,
        
        SHORT_SHORT,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="loadcombtype")]
    public enum Loadcombtype {
        [System.Xml.Serialization.XmlEnumAttribute("fundamental_uls")]
        Fundamental_ULS,
        
        [System.Xml.Serialization.XmlEnumAttribute("accidental_uls")]
        Accidental_ULS,
        
        [System.Xml.Serialization.XmlEnumAttribute("earthquake_uls")]
        Earthquake_ULS,
        
        [System.Xml.Serialization.XmlEnumAttribute("characteristic_sls")]
        Characteristic_SLS,
        
        [System.Xml.Serialization.XmlEnumAttribute("frequent_sls")]
        Frequent_SLS,
        
        [System.Xml.Serialization.XmlEnumAttribute("quasipermanent_sls")]
        Quasipermanent_SLS,
        
        TYPE_COMB_NORMAL,
        
        TYPE_COMB_GENERAL,
        
        TYPE_COMB_VARIANT,
        
        TYPE_COMB_EARTHQUAKE,
        
        TYPE_LOADMENBER_ADDITION,
        
        TYPE_LOADMENBER_ENVELOPE,
        
        TYPE_LOADMENBER_EXCLUSION,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", IncludeInSchema=false)]
    public enum ItemChoiceType2 {
        plastic_limit_forces,
        
        plastic_limit_moments,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", IncludeInSchema=false)]
    public enum ItemsChoiceType {
        [System.Xml.Serialization.XmlEnumAttribute("rigidity_data")]
        Rigidity_data,
        
        [System.Xml.Serialization.XmlEnumAttribute("rigidity_group")]
        Rigidity_group,
        
        [System.Xml.Serialization.XmlEnumAttribute("predefined_rigidity")]
        Predefined_rigidity,
        
        /// <summary>The name the edge type converter reads an inline rigidity group under.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        EC_free = Rigidity_group,
        
        /// <summary>The name the edge type converter reads inline rigidity data under.</summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        EC_rigidity = Rigidity_data,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", IncludeInSchema=false)]
    public enum ItemsChoiceType4 {
        [System.Xml.Serialization.XmlEnumAttribute("spring_stiff")]
        Spring_stiff,
        
        [System.Xml.Serialization.XmlEnumAttribute("rotspring_stiff")]
        Rotspring_stiff,
        
        [System.Xml.Serialization.XmlEnumAttribute("spring_slip_line")]
        Spring_slip_line,
        
        [System.Xml.Serialization.XmlEnumAttribute("rotspring_slip_line")]
        RotSpring_slip_line,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", IncludeInSchema=false)]
    public enum ItemsChoiceType5 {
        [System.Xml.Serialization.XmlEnumAttribute("rigidity")]
        Rigidity,
        
        [System.Xml.Serialization.XmlEnumAttribute("rigidity_group")]
        Rigidity_group,
        
        [System.Xml.Serialization.XmlEnumAttribute("reference_guid")]
        Reference_guid,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", IncludeInSchema=false)]
    public enum ItemsChoiceType7 {
        [System.Xml.Serialization.XmlEnumAttribute("reference")]
        REFERENCE,
        
        [System.Xml.Serialization.XmlEnumAttribute("rigidity")]
        Rigidity,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", IncludeInSchema=false)]
    public enum ItemChoiceType {
        fixed_neg_capacity,
        
        [System.Xml.Serialization.XmlEnumAttribute("plastic")]
        Plastic,
    }
}

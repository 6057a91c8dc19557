namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="sj_datatype_names")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="sj_datatype_names")]
    public enum Sj_datatype_names {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="buckling_lc_y")]
        Buckling_lc_y,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="buckling_lc_z")]
        Buckling_lc_z,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="buckling_x_y")]
        Buckling_x_y,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="buckling_x_z")]
        Buckling_x_z,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="brace_chord_distance")]
        Brace_chord_distance,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="brace_cut_type")]
        Brace_cut_type,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="brace_cut_distance")]
        Brace_cut_distance,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="brace_eccentricity")]
        Brace_eccentricity,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="brace_overlapped")]
        Brace_overlapped,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="brace_overlapped_weld")]
        Brace_overlapped_weld,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="calc_tension_boltrows_for_shear")]
        Calc_tension_boltrows_for_shear,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_beta")]
        Foundation_beta,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_cfd")]
        Foundation_cfd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_cmin")]
        Foundation_cmin,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_cracked")]
        Foundation_cracked,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_ey")]
        Foundation_ey,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_ez")]
        Foundation_ez,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_failure_check")]
        Foundation_failure_check,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_gamma_mc")]
        Foundation_gamma_mc,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_gamma_mp")]
        Foundation_gamma_mp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_gamma_msp")]
        Foundation_gamma_msp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_h")]
        Foundation_h,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_hmin")]
        Foundation_hmin,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_ignore_cone_failure")]
        Foundation_ignore_cone_failure,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_ignore_split_failure")]
        Foundation_ignore_split_failure,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_kcr")]
        Foundation_kcr,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_kj")]
        Foundation_kj,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_kucr")]
        Foundation_kucr,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_l")]
        Foundation_l,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_material")]
        Foundation_material,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_smin")]
        Foundation_smin,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_u")]
        Foundation_u,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="foundation_w")]
        Foundation_w,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="notch_hb")]
        Notch_hb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="notch_ht")]
        Notch_ht,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="notch_eb")]
        Notch_eb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="notch_et")]
        Notch_et,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="gap_size")]
        Gap_size,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_apply")]
        Plate_apply,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_material")]
        Plate_material,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_tp")]
        Plate_tp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_bp")]
        Plate_bp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_hp")]
        Plate_hp,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_length")]
        Plate_length,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_aux_param1")]
        Plate_aux_param1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_aux_param2")]
        Plate_aux_param2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_aux_param3")]
        Plate_aux_param3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_aux_param4")]
        Plate_aux_param4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_aux_param5")]
        Plate_aux_param5,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_aux_param6")]
        Plate_aux_param6,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_aux_param7")]
        Plate_aux_param7,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate_aux_param8")]
        Plate_aux_param8,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_type")]
        Bolt_type,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_quality")]
        Bolt_quality,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_prestressed")]
        Bolt_prestressed,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_flip")]
        Bolt_flip,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_washer_at_nut")]
        Bolt_washer_at_nut,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_washer_at_head")]
        Bolt_washer_at_head,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_diameter")]
        Anchor_diameter,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_quality")]
        Anchor_quality,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_surface")]
        Anchor_surface,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_m")]
        Anchor_m,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_tb")]
        Anchor_tb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_use_max_of_ftrd")]
        Anchor_use_max_of_ftrd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_ftrd")]
        Anchor_ftrd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_type")]
        Anchor_type,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_shape")]
        Anchor_shape,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_h")]
        Anchor_h,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_lhoriz")]
        Anchor_lhoriz,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_rbend")]
        Anchor_rbend,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_checkadh")]
        Anchor_checkadh,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_dh")]
        Anchor_dh,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="anchor_cfd")]
        Anchor_cfd,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_ncol")]
        Bolt_group_ncol,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_nrow")]
        Bolt_group_nrow,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_c1")]
        Bolt_group_c1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_c2")]
        Bolt_group_c2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_c3")]
        Bolt_group_c3,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_c4")]
        Bolt_group_c4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_e0")]
        Bolt_group_e0,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_e")]
        Bolt_group_e,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_e1")]
        Bolt_group_e1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_e2")]
        Bolt_group_e2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bolt_group_rows")]
        Bolt_group_rows,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_type")]
        Weld_type,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_s")]
        Weld_s,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_a")]
        Weld_a,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_afht")]
        Weld_afht,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_awht")]
        Weld_awht,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_af1")]
        Weld_af1,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_aft")]
        Weld_aft,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("weld_aw(l)")]
        Weld_awl,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_awr")]
        Weld_awr,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("weld_af(b)")]
        Weld_afb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_af4")]
        Weld_af4,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_awhb")]
        Weld_awhb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_afhb")]
        Weld_afhb,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_awh_top")]
        Weld_awh_top,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_awh_bottom")]
        Weld_awh_bottom,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_af1_back")]
        Weld_af1_back,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_aft_back")]
        Weld_aft_back,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_afw_back")]
        Weld_afw_back,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_afb_back")]
        Weld_afb_back,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_af4_back")]
        Weld_af4_back,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_length")]
        Weld_length,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_edges")]
        Weld_edges,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_buttering")]
        Weld_buttering,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="weld_preheating")]
        Weld_preheating,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="slabfoundationsystems_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="slabfoundationsystems_type")]
    public enum Slabfoundationsystems_type {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="surface_support_group")]
        Surface_support_group,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="from_soil")]
        From_soil,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="slabtype")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="slabtype")]
    public enum Slabtype {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="plate")]
        Plate,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="wall")]
        Wall,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="concrete")]
        Concrete,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="timber_frame")]
        TimberFrame,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="srf_treatment_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="srf_treatment_type")]
    public enum Srf_treatment_type {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="manual")]
        Manual,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="auto_base_net")]
        Auto_base_net,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="auto_additional")]
        Auto_additional,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="auto_crack_width")]
        Auto_crack_width,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ssrf_treatment")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="ssrf_treatment")]
    public enum Ssrf_treatment {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="manual")]
        Manual,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="auto")]
        Auto,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="standardtype")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="standardtype")]
    public enum Standardtype {
        
        /// <remarks/>
        EC,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="general")]
        General,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("n/a")]
        Na,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="steelmadetype")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="steelmadetype")]
    public enum Steelmadetype {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="rolled")]
        Rolled,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="cold_worked")]
        Cold_worked,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="welded")]
        Welded,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="strength_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="strength_type")]
    public enum Strength_type {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="brick_only")]
        Brick_only,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="masonry")]
        Masonry,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="studrail_patterns")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="studrail_patterns")]
    public enum Studrail_patterns {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="radial")]
        Radial,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="orthogonal")]
        Orthogonal,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("semi-orthogonal")]
        Semiorthogonal,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="valign_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="valign_type")]
    public enum Valign_type {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="above")]
        Above,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="outside")]
        Outside,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="ver_align")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="ver_align")]
    public enum Ver_align {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="top")]
        top,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="center")]
        center,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="bottom")]
        bottom,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="viewtype")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="viewtype")]
    public enum Viewtype {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2d")]
        Item2d,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("3d")]
        Item3d,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="storey")]
        Storey,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="visiblelinetype")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="visiblelinetype")]
    public enum Visiblelinetype {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="line")]
        Line,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="polyline")]
        Polyline,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="spline")]
        Spline,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="wire_profile_type")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="urn:pribedex", IsNullable=false, ElementName="wire_profile_type")]
    public enum Wire_profile_type {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="smooth")]
        Smooth,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute(Name="ribbed")]
        Ribbed,
    }
}

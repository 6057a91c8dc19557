namespace PribeDex.Interop.StruXml.Data
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseEntitiesLoads")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="databaseEntitiesLoads")]
    public class DatabaseEntitiesLoads {
        
        private System.Collections.Generic.List<Point_load_type> point_loadField;
        
        private System.Collections.Generic.List<Line_load_type> line_loadField;
        
        private System.Collections.Generic.List<Pressure_load_type> pressure_loadField;
        
        private System.Collections.Generic.List<Surface_load_type> surface_loadField;
        
        private System.Collections.Generic.List<Line_temperature_load_type> line_temperature_variation_loadField;
        
        private System.Collections.Generic.List<Surface_temperature_load_type> surface_temperature_variation_loadField;
        
        private System.Collections.Generic.List<Line_stress_load_type> line_stress_loadField;
        
        private System.Collections.Generic.List<Surface_stress_load_type> surface_stress_loadField;
        
        private System.Collections.Generic.List<Point_support_load_type> point_support_motion_loadField;
        
        private System.Collections.Generic.List<Line_support_load_type> line_support_motion_loadField;
        
        private System.Collections.Generic.List<Surface_support_load_type> surface_support_motion_loadField;
        
        private System.Collections.Generic.List<Mass_point_type> massField;
        
        private Mass_conversion_type load_case_mass_conversion_tableField;
        
        private Seismic_load_type seismic_loadField;
        
        private System.Collections.Generic.List<Footfall_type> footfall_analysis_dataField;
        
        private Ground_acceleration_type ground_accelerationField;
        
        private Excitation_force_type excitation_forceField;
        
        private Periodic_excitation_type periodic_excitationField;
        
        private System.Collections.Generic.List<Moving_load_type> moving_loadField;
        
        private System.Collections.Generic.List<Load_case_type> load_caseField;
        
        private System.Collections.Generic.List<Load_combination_type> load_combinationField;
        
        private Load_group_table load_group_tableField;
        
        private System.Collections.Generic.List<Wl_external_wall_type> wind_loads_external_wallField;
        
        private System.Collections.Generic.List<Wl_flat_roof_type> wind_loads_flat_roofField;
        
        private System.Collections.Generic.List<Wl_leanto_type> wind_loads_leantoField;
        
        private System.Collections.Generic.List<Wl_ridge_roof_type> wind_loads_ridge_roofField;
        
        [System.Xml.Serialization.XmlElementAttribute("point_load")]
        public System.Collections.Generic.List<Point_load_type> Point_load {
            get {
                return this.point_loadField;
            }
            set {
                this.point_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_load")]
        public System.Collections.Generic.List<Line_load_type> Line_load {
            get {
                return this.line_loadField;
            }
            set {
                this.line_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("pressure_load")]
        public System.Collections.Generic.List<Pressure_load_type> Pressure_load {
            get {
                return this.pressure_loadField;
            }
            set {
                this.pressure_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface_load")]
        public System.Collections.Generic.List<Surface_load_type> Surface_load {
            get {
                return this.surface_loadField;
            }
            set {
                this.surface_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_temperature_variation_load")]
        public System.Collections.Generic.List<Line_temperature_load_type> Line_temperature_variation_load {
            get {
                return this.line_temperature_variation_loadField;
            }
            set {
                this.line_temperature_variation_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface_temperature_variation_load")]
        public System.Collections.Generic.List<Surface_temperature_load_type> Surface_temperature_variation_load {
            get {
                return this.surface_temperature_variation_loadField;
            }
            set {
                this.surface_temperature_variation_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_stress_load")]
        public System.Collections.Generic.List<Line_stress_load_type> Line_stress_load {
            get {
                return this.line_stress_loadField;
            }
            set {
                this.line_stress_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface_stress_load")]
        public System.Collections.Generic.List<Surface_stress_load_type> Surface_stress_load {
            get {
                return this.surface_stress_loadField;
            }
            set {
                this.surface_stress_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("point_support_motion_load")]
        public System.Collections.Generic.List<Point_support_load_type> Point_support_motion_load {
            get {
                return this.point_support_motion_loadField;
            }
            set {
                this.point_support_motion_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("line_support_motion_load")]
        public System.Collections.Generic.List<Line_support_load_type> Line_support_motion_load {
            get {
                return this.line_support_motion_loadField;
            }
            set {
                this.line_support_motion_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("surface_support_motion_load")]
        public System.Collections.Generic.List<Surface_support_load_type> Surface_support_motion_load {
            get {
                return this.surface_support_motion_loadField;
            }
            set {
                this.surface_support_motion_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("mass")]
        public System.Collections.Generic.List<Mass_point_type> Mass {
            get {
                return this.massField;
            }
            set {
                this.massField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="load_case_mass_conversion_table")]
        public Mass_conversion_type Load_case_mass_conversion_table {
            get {
                return this.load_case_mass_conversion_tableField;
            }
            set {
                this.load_case_mass_conversion_tableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="seismic_load")]
        public Seismic_load_type Seismic_load {
            get {
                return this.seismic_loadField;
            }
            set {
                this.seismic_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("footfall_analysis_data")]
        public System.Collections.Generic.List<Footfall_type> Footfall_analysis_data {
            get {
                return this.footfall_analysis_dataField;
            }
            set {
                this.footfall_analysis_dataField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="ground_acceleration")]
        public Ground_acceleration_type Ground_acceleration {
            get {
                return this.ground_accelerationField;
            }
            set {
                this.ground_accelerationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="excitation_force")]
        public Excitation_force_type Excitation_force {
            get {
                return this.excitation_forceField;
            }
            set {
                this.excitation_forceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="periodic_excitation")]
        public Periodic_excitation_type Periodic_excitation {
            get {
                return this.periodic_excitationField;
            }
            set {
                this.periodic_excitationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("moving_load")]
        public System.Collections.Generic.List<Moving_load_type> Moving_load {
            get {
                return this.moving_loadField;
            }
            set {
                this.moving_loadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("load_case")]
        public System.Collections.Generic.List<Load_case_type> Load_case {
            get {
                return this.load_caseField;
            }
            set {
                this.load_caseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("load_combination")]
        public System.Collections.Generic.List<Load_combination_type> Load_combination {
            get {
                return this.load_combinationField;
            }
            set {
                this.load_combinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(ElementName="load_group_table")]
        public Load_group_table Load_group_table {
            get {
                return this.load_group_tableField;
            }
            set {
                this.load_group_tableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wind_loads_external_wall")]
        public System.Collections.Generic.List<Wl_external_wall_type> Wind_loads_external_wall {
            get {
                return this.wind_loads_external_wallField;
            }
            set {
                this.wind_loads_external_wallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wind_loads_flat_roof")]
        public System.Collections.Generic.List<Wl_flat_roof_type> Wind_loads_flat_roof {
            get {
                return this.wind_loads_flat_roofField;
            }
            set {
                this.wind_loads_flat_roofField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wind_loads_leanto")]
        public System.Collections.Generic.List<Wl_leanto_type> Wind_loads_leanto {
            get {
                return this.wind_loads_leantoField;
            }
            set {
                this.wind_loads_leantoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("wind_loads_ridge_roof")]
        public System.Collections.Generic.List<Wl_ridge_roof_type> Wind_loads_ridge_roof {
            get {
                return this.wind_loads_ridge_roofField;
            }
            set {
                this.wind_loads_ridge_roofField = value;
            }
        }
    }
}

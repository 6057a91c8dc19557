namespace PribeDex.Interop.StruXml.Data
{
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="databaseEntities")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="urn:pribedex", TypeName="databaseEntities")]
    public class DatabaseEntities
    {
        private System.Collections.Generic.List<Foundation_type> foundationsField;

        private DatabaseEntitiesSoil_elements soil_elementsField;

        private System.Collections.Generic.List<Retaining_wall_type> retaining_wallField;

        private System.Collections.Generic.List<Bar_type> barField;

        private System.Collections.Generic.List<Column_corbel_type> column_corbelField;

        private System.Collections.Generic.List<Stbar_haunch_type> steel_bar_haunchField;

        private System.Collections.Generic.List<Stbar_siffener_type> steel_bar_stiffenerField;

        private System.Collections.Generic.List<Beam_reduction_zone_type> rc_beam_reduction_zoneField;

        private System.Collections.Generic.List<Hidden_bar_type> hidden_barField;

        private System.Collections.Generic.List<Bar_rf_type> bar_reinforcementField;

        private System.Collections.Generic.List<Slab_type> slabField;

        private System.Collections.Generic.List<Shell_buckling_type> shell_bucklingField;

        private System.Collections.Generic.List<Wall_corbel_type> wall_corbelField;

        private System.Collections.Generic.List<Shell_rf_params_type> surface_reinforcement_parametersField;

        private System.Collections.Generic.List<Surface_rf_type> surface_reinforcementField;

        private System.Collections.Generic.List<Surface_rf_line_type> surface_reinforcement_single_by_lineField;

        private System.Collections.Generic.List<Surface_rf_rect_type> surface_reinforcement_single_by_rectangleField;

        private System.Collections.Generic.List<Punching_area_type> punching_areaField;

        private System.Collections.Generic.List<Punching_area_wall_type> punching_area_wallField;

        private System.Collections.Generic.List<Punching_reinforcement_type> punching_reinforcementField;

        private System.Collections.Generic.List<Noshear_region_type> noshear_regionField;

        private System.Collections.Generic.List<Shear_control_region_type> shear_control_regionField;

        private System.Collections.Generic.List<Surface_shear_rf_type> surface_shear_reinforcementField;

        private System.Collections.Generic.List<Panel_type> panelField;

        private System.Collections.Generic.List<Ptc_type> posttensioned_cableField;

        private DatabaseEntitiesLoads loadsField;

        private DatabaseEntitiesSupports supportsField;

        private DatabaseEntitiesAdvancedfem advancedfemField;

        private System.Collections.Generic.List<Storey_type> storeysField;

        private System.Collections.Generic.List<Axis_type> axesField;

        private System.Collections.Generic.List<Refplane_type> reference_planesField;

        private System.Collections.Generic.List<Labsecgeom_type> labelled_sections_geometryField;

        private System.Collections.Generic.List<Respoint_type> result_pointsField;

        private System.Collections.Generic.List<Polyhedron_type> tsolidsField;

        private System.Collections.Generic.List<Psr_type> peak_smoothing_regionField;

        private System.Collections.Generic.List<Drawing_region_type> regionsField;

        [System.Xml.Serialization.XmlElementAttribute("foundations")]
        public System.Collections.Generic.List<Foundation_type> Foundations {
            get {
                return this.foundationsField;
            }
            set {
                this.foundationsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName="soil_elements")]
        public DatabaseEntitiesSoil_elements Soil_elements {
            get {
                return this.soil_elementsField;
            }
            set {
                this.soil_elementsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("retaining_wall")]
        public System.Collections.Generic.List<Retaining_wall_type> Retaining_wall {
            get {
                return this.retaining_wallField;
            }
            set {
                this.retaining_wallField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("bar")]
        public System.Collections.Generic.List<Bar_type> Bar {
            get {
                return this.barField;
            }
            set {
                this.barField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("column_corbel")]
        public System.Collections.Generic.List<Column_corbel_type> Column_corbel {
            get {
                return this.column_corbelField;
            }
            set {
                this.column_corbelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("steel_bar_haunch")]
        public System.Collections.Generic.List<Stbar_haunch_type> Steel_bar_haunch {
            get {
                return this.steel_bar_haunchField;
            }
            set {
                this.steel_bar_haunchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("steel_bar_stiffener")]
        public System.Collections.Generic.List<Stbar_siffener_type> Steel_bar_stiffener {
            get {
                return this.steel_bar_stiffenerField;
            }
            set {
                this.steel_bar_stiffenerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("rc_beam_reduction_zone")]
        public System.Collections.Generic.List<Beam_reduction_zone_type> Rc_beam_reduction_zone {
            get {
                return this.rc_beam_reduction_zoneField;
            }
            set {
                this.rc_beam_reduction_zoneField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("hidden_bar")]
        public System.Collections.Generic.List<Hidden_bar_type> Hidden_bar {
            get {
                return this.hidden_barField;
            }
            set {
                this.hidden_barField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("bar_reinforcement")]
        public System.Collections.Generic.List<Bar_rf_type> Bar_reinforcement {
            get {
                return this.bar_reinforcementField;
            }
            set {
                this.bar_reinforcementField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("slab")]
        public System.Collections.Generic.List<Slab_type> Slab {
            get {
                return this.slabField;
            }
            set {
                this.slabField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("shell_buckling")]
        public System.Collections.Generic.List<Shell_buckling_type> Shell_buckling {
            get {
                return this.shell_bucklingField;
            }
            set {
                this.shell_bucklingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("wall_corbel")]
        public System.Collections.Generic.List<Wall_corbel_type> Wall_corbel {
            get {
                return this.wall_corbelField;
            }
            set {
                this.wall_corbelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("surface_reinforcement_parameters")]
        public System.Collections.Generic.List<Shell_rf_params_type> Surface_reinforcement_parameters {
            get {
                return this.surface_reinforcement_parametersField;
            }
            set {
                this.surface_reinforcement_parametersField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("surface_reinforcement")]
        public System.Collections.Generic.List<Surface_rf_type> Surface_reinforcement {
            get {
                return this.surface_reinforcementField;
            }
            set {
                this.surface_reinforcementField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("surface_reinforcement_single_by_line")]
        public System.Collections.Generic.List<Surface_rf_line_type> Surface_reinforcement_single_by_line {
            get {
                return this.surface_reinforcement_single_by_lineField;
            }
            set {
                this.surface_reinforcement_single_by_lineField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("surface_reinforcement_single_by_rectangle")]
        public System.Collections.Generic.List<Surface_rf_rect_type> Surface_reinforcement_single_by_rectangle {
            get {
                return this.surface_reinforcement_single_by_rectangleField;
            }
            set {
                this.surface_reinforcement_single_by_rectangleField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("punching_area")]
        public System.Collections.Generic.List<Punching_area_type> Punching_area {
            get {
                return this.punching_areaField;
            }
            set {
                this.punching_areaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("punching_area_wall")]
        public System.Collections.Generic.List<Punching_area_wall_type> Punching_area_wall {
            get {
                return this.punching_area_wallField;
            }
            set {
                this.punching_area_wallField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("punching_reinforcement")]
        public System.Collections.Generic.List<Punching_reinforcement_type> Punching_reinforcement {
            get {
                return this.punching_reinforcementField;
            }
            set {
                this.punching_reinforcementField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("noshear_region")]
        public System.Collections.Generic.List<Noshear_region_type> Noshear_region {
            get {
                return this.noshear_regionField;
            }
            set {
                this.noshear_regionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("shear_control_region")]
        public System.Collections.Generic.List<Shear_control_region_type> Shear_control_region {
            get {
                return this.shear_control_regionField;
            }
            set {
                this.shear_control_regionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("surface_shear_reinforcement")]
        public System.Collections.Generic.List<Surface_shear_rf_type> Surface_shear_reinforcement {
            get {
                return this.surface_shear_reinforcementField;
            }
            set {
                this.surface_shear_reinforcementField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("panel")]
        public System.Collections.Generic.List<Panel_type> Panel {
            get {
                return this.panelField;
            }
            set {
                this.panelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("posttensioned_cable")]
        public System.Collections.Generic.List<Ptc_type> Posttensioned_cable {
            get {
                return this.posttensioned_cableField;
            }
            set {
                this.posttensioned_cableField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName="loads")]
        public DatabaseEntitiesLoads Loads {
            get {
                return this.loadsField;
            }
            set {
                this.loadsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(ElementName="supports")]
        public DatabaseEntitiesSupports Supports {
            get {
                return this.supportsField;
            }
            set {
                this.supportsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("advanced-fem")]
        public DatabaseEntitiesAdvancedfem Advancedfem {
            get {
                return this.advancedfemField;
            }
            set {
                this.advancedfemField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("storey", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="storeys")]
        public System.Collections.Generic.List<Storey_type> Storeys {
            get {
                return this.storeysField;
            }
            set {
                this.storeysField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("axis", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="axes")]
        public System.Collections.Generic.List<Axis_type> Axes {
            get {
                return this.axesField;
            }
            set {
                this.axesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("reference_plane", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="reference_planes")]
        public System.Collections.Generic.List<Refplane_type> Reference_planes {
            get {
                return this.reference_planesField;
            }
            set {
                this.reference_planesField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("section_geometry", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="labelled_sections_geometry")]
        public System.Collections.Generic.List<Labsecgeom_type> Labelled_sections_geometry {
            get {
                return this.labelled_sections_geometryField;
            }
            set {
                this.labelled_sections_geometryField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("result_point", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="result_points")]
        public System.Collections.Generic.List<Respoint_type> Result_points {
            get {
                return this.result_pointsField;
            }
            set {
                this.result_pointsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("polyhedron", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="tsolids")]
        public System.Collections.Generic.List<Polyhedron_type> Tsolids {
            get {
                return this.tsolidsField;
            }
            set {
                this.tsolidsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("peak_smoothing_region")]
        public System.Collections.Generic.List<Psr_type> Peak_smoothing_region {
            get {
                return this.peak_smoothing_regionField;
            }
            set {
                this.peak_smoothing_regionField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("region", IsNullable=false)]
        [System.Xml.Serialization.XmlArrayAttribute(ElementName="regions")]
        public System.Collections.Generic.List<Drawing_region_type> Regions {
            get {
                return this.regionsField;
            }
            set {
                this.regionsField = value;
            }
        }

        #region ShouldSerializeMethods

        public virtual bool ShouldSerializeStoreys()
        {
            return ((this.Storeys != null) 
                        && (this.Storeys.Count > 0));
        }
        
        public virtual bool ShouldSerializeAxes()
        {
            return ((this.Axes != null) 
                        && (this.Axes.Count > 0));
        }

        public virtual bool ShouldSerializeReference_planes()
        {
            return ((this.Reference_planes != null) 
                        && (this.Reference_planes.Count > 0));
        }

        public virtual bool ShouldSerializeLabelled_sections_geometry()
        {
            return ((this.Labelled_sections_geometry != null) 
                        && (this.Labelled_sections_geometry.Count > 0));
        }

        public virtual bool ShouldSerializeResult_points()
        {
            return ((this.Result_points != null) 
                        && (this.Result_points.Count > 0));
        }

        public virtual bool ShouldSerializeTsolids()
        {
            return ((this.Tsolids != null) 
                        && (this.Tsolids.Count > 0));
        }

        public virtual bool ShouldSerializeRegions()
        {
            return ((this.Regions != null) 
                        && (this.Regions.Count > 0));
        }
        #endregion
    }
}

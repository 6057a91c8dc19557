namespace PribeDex.Interop.StruXml.Data {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:pribedex", TypeName="database")]
    [System.Xml.Serialization.XmlRootAttribute("database", Namespace="urn:pribedex", IsNullable=false)]
    public class Database {
        private DatabaseEntities entitiesField;
        
        private DatabaseSections sectionsField;
        
        private DatabaseMaterials materialsField;
        
        private DatabaseComposites compositesField;
        
        private System.Collections.Generic.List<Rigidity_datalib_type2> point_connection_typesField;
        
        private System.Collections.Generic.List<Rigidity_datalib_type2> point_support_group_typesField;
        
        private System.Collections.Generic.List<Rigidity_datalib_type3> line_connection_typesField;
        
        private System.Collections.Generic.List<Rigidity_datalib_type2> line_support_group_typesField;
        
        private DatabaseGeometry geometryField;
        
        private DatabaseUser_defined_views user_defined_viewsField;
        
        private Empty_type endField;
        
        private string struxml_versionField;
        
        private string source_softwareField;
        
        private System.DateTime start_timeField;
        
        private System.DateTime end_timeField;
        
        private string guidField;
        
        private Standardtype standardField;
        
        private Eurocodetype countryField;
        
        private static XmlSerializer serializer;
        
        private static XmlSerializer Serializer {
            get {
                if (serializer == null) {
                    serializer = new XmlSerializer(typeof(Database));
                }
                return serializer;
            }
        }
        
        /// <summary>
        /// Reads a .struxml file.
        /// </summary>
        public static Database Load(string path) {
            using (System.IO.StreamReader reader = new System.IO.StreamReader(path)) {
                return (Database)Serializer.Deserialize(reader);
            }
        }
        
        /// <summary>
        /// Writes this model to a .struxml file, replacing any file at that path.
        /// </summary>
        public void Save(string path) {
            using (System.IO.StreamWriter writer = new System.IO.StreamWriter(path)) {
                Serializer.Serialize(writer, this);
            }
        }
        
        public virtual bool ShouldSerializePoint_connection_types() {
            return Point_connection_types != null && Point_connection_types.Count > 0;
        }
        
        public virtual bool ShouldSerializePoint_support_group_types() {
            return Point_support_group_types != null && Point_support_group_types.Count > 0;
        }
        
        public virtual bool ShouldSerializeLine_connection_types() {
            return Line_connection_types != null && Line_connection_types.Count > 0;
        }
        
        public virtual bool ShouldSerializeLine_support_group_types() {
            return Line_support_group_types != null && Line_support_group_types.Count > 0;
        }
        
        [System.Xml.Serialization.XmlElementAttribute("entities")]
        public DatabaseEntities Entities {
            get {
                return this.entitiesField;
            }
            set {
                this.entitiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sections")]
        public DatabaseSections Sections {
            get {
                return this.sectionsField;
            }
            set {
                this.sectionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("materials")]
        public DatabaseMaterials Materials {
            get {
                return this.materialsField;
            }
            set {
                this.materialsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("composites")]
        public DatabaseComposites Composites {
            get {
                return this.compositesField;
            }
            set {
                this.compositesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("point_connection_types")]
        [System.Xml.Serialization.XmlArrayItemAttribute("predefined_type", IsNullable=false)]
        public System.Collections.Generic.List<Rigidity_datalib_type2> Point_connection_types {
            get {
                return this.point_connection_typesField;
            }
            set {
                this.point_connection_typesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("point_support_group_types")]
        [System.Xml.Serialization.XmlArrayItemAttribute("predefined_type", IsNullable=false)]
        public System.Collections.Generic.List<Rigidity_datalib_type2> Point_support_group_types {
            get {
                return this.point_support_group_typesField;
            }
            set {
                this.point_support_group_typesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("line_connection_types")]
        [System.Xml.Serialization.XmlArrayItemAttribute("predefined_type", IsNullable=false)]
        public System.Collections.Generic.List<Rigidity_datalib_type3> Line_connection_types {
            get {
                return this.line_connection_typesField;
            }
            set {
                this.line_connection_typesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute("line_support_group_types")]
        [System.Xml.Serialization.XmlArrayItemAttribute("predefined_type", IsNullable=false)]
        public System.Collections.Generic.List<Rigidity_datalib_type2> Line_support_group_types {
            get {
                return this.line_support_group_typesField;
            }
            set {
                this.line_support_group_typesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("geometry")]
        public DatabaseGeometry Geometry {
            get {
                return this.geometryField;
            }
            set {
                this.geometryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("user_defined_views")]
        public DatabaseUser_defined_views User_defined_views {
            get {
                return this.user_defined_viewsField;
            }
            set {
                this.user_defined_viewsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("end")]
        public Empty_type End {
            get {
                return this.endField;
            }
            set {
                this.endField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("struxml_version")]
        public string Struxml_version {
            get {
                return this.struxml_versionField;
            }
            set {
                this.struxml_versionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("source_software")]
        public string Source_software {
            get {
                return this.source_softwareField;
            }
            set {
                this.source_softwareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("start_time")]
        public System.DateTime Start_time {
            get {
                return this.start_timeField;
            }
            set {
                this.start_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("end_time")]
        public System.DateTime End_time {
            get {
                return this.end_timeField;
            }
            set {
                this.end_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("guid")]
        public string Guid {
            get {
                return this.guidField;
            }
            set {
                this.guidField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("standard")]
        public Standardtype Standard {
            get {
                return this.standardField;
            }
            set {
                this.standardField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("country")]
        public Eurocodetype Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
    }
}

#pragma warning disable 1591

namespace HISClinic.Common.DataModel
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("Users")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public class Users : DataSet {
        
        /// <summary>
        /// Cached reference to the t_User table inside base.Tables, set by InitClass and re-read by
        /// InitVars; the t_User property returns it, and it becomes null when no table of that name
        /// is present.
        /// </summary>
        private t_UserDataTable tablet_User;
        
        /// <summary>
        /// Cached reference to the t_Gzgw table, kept in step with base.Tables exactly like the
        /// t_User field above.
        /// </summary>
        private t_GzgwDataTable tablet_Gzgw;
        
        /// <summary>
        /// Backing field for the overridden SchemaSerializationMode; it starts as IncludeSchema,
        /// the mode under which the serialization constructor and ReadXmlSerializable rebuild the
        /// typed tables from the embedded schema.
        /// </summary>
        private System.Data.SchemaSerializationMode _schemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Users() {
            this.BeginInit();
            this.InitClass();
            // One handler instance serves both the table and relation collections; it only reacts
            // to removals.
            CollectionChangeEventHandler schemaChangedHandler1 = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        /// <summary>
        /// Serialization constructor: passing false to the base keeps it from building the schema
        /// itself, so this constructor chooses between the binary path and the XML-schema path and
        /// then loads the row data.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected Users(SerializationInfo info, StreamingContext context) : 
                base(info, context, false) {
            // Binary payload: the tables arrive already typed, so InitVars(false) only re-reads
            // the two table fields; each table's own serialization constructor calls its InitVars
            // to bind the column fields.
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                CollectionChangeEventHandler schemaChangedHandler1 = new CollectionChangeEventHandler(this.SchemaChanged);
                base.Tables.CollectionChanged += schemaChangedHandler1;
                base.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            // The "XmlSchema" entry holds the schema text stored at serialization; it is read
            // before the mode check because both branches below need it.
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            // With IncludeSchema the schema is loaded into a plain DataSet first; for each
            // expected table name found there, an empty typed table with the same name is added
            // here, so the Merge below fills that typed instance with columns and constraints
            // instead of creating a plain DataTable. A name absent from the schema leaves its
            // field null after InitVars.
            if ((this.DetermineSchemaSerializationMode(info, context) == System.Data.SchemaSerializationMode.IncludeSchema)) {
                DataSet ds = new DataSet();
                ds.ReadXmlSchema(new XmlTextReader(new System.IO.StringReader(strSchema)));
                if ((ds.Tables["t_User"] != null)) {
                    base.Tables.Add(new t_UserDataTable(ds.Tables["t_User"]));
                }
                if ((ds.Tables["t_Gzgw"] != null)) {
                    base.Tables.Add(new t_GzgwDataTable(ds.Tables["t_Gzgw"]));
                }
                // Dataset-level settings are copied from the loaded schema so this instance
                // carries the same name, namespace, locale, case rule and constraint setting as
                // the serialized one.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // MissingSchemaAction.Add lets Merge add the columns and constraints that the
                // typed tables lack, since the DataTable-copy constructor creates none; InitVars
                // then binds the column fields to those merged columns.
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                // Any other mode reads the schema straight into this instance, without the step
                // that swaps in typed tables.
                this.ReadXmlSchema(new XmlTextReader(new System.IO.StringReader(strSchema)));
            }
            // Row data is loaded only after the schema exists, because rows need their columns;
            // the SchemaChanged handler is attached last so the setup above never triggers it.
            this.GetSerializationData(info, context);
            CollectionChangeEventHandler schemaChangedHandler = new CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            base.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        /// <summary>
        /// Typed access to the user table; it returns null if the table was absent from a
        /// deserialized or read schema, or was removed afterwards.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public t_UserDataTable t_User {
            get {
                return this.tablet_User;
            }
        }
        
        /// <summary>
        /// Typed access to the t_Gzgw table, with the same null cases as t_User.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public t_GzgwDataTable t_Gzgw {
            get {
                return this.tablet_Gzgw;
            }
        }
        
        /// <summary>
        /// Overridden so the mode lives in this class's own field; Clone copies it explicitly to
        /// the new instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        /// <summary>
        /// Re-declared with new only to hide the collection from designer serialization; it returns
        /// the very same base collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        /// <summary>
        /// Base-class hook that rebuilds this dataset's schema; it repeats the constructor's
        /// InitClass inside BeginInit and EndInit but does not attach the SchemaChanged handler.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        /// <summary>
        /// The cast relies on the base Clone producing a Users instance; InitVars then binds the
        /// table and column fields to the clone's own tables so they do not stay null or refer to
        /// this instance's tables.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override DataSet Clone() {
            Users cln = ((Users)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        /// <summary>
        /// Returning false keeps the Tables and Relations collections out of designer-serialized
        /// output, since InitClass and the typed properties define them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        /// <summary>
        /// Read path used through IXmlSerializable; with an included schema, Reset empties this
        /// dataset and the incoming XML goes through the same load, swap-in-typed-tables,
        /// copy-settings and Merge sequence as the serialization constructor.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                DataSet ds = new DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["t_User"] != null)) {
                    base.Tables.Add(new t_UserDataTable(ds.Tables["t_User"]));
                }
                if ((ds.Tables["t_Gzgw"] != null)) {
                    base.Tables.Add(new t_GzgwDataTable(ds.Tables["t_Gzgw"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                // Without an included schema the XML is read into the existing typed tables, and
                // InitVars re-reads the fields in case reading changed the table set.
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        /// <summary>
        /// Writes this dataset's schema into a memory stream, rewinds to position 0 so the reader
        /// starts at the first byte, and parses it back into an XmlSchema; both schema-provider
        /// methods call it on a temporary Users.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override XmlSchema GetSchemaSerializable() {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new XmlTextWriter(stream, null));
            stream.Position = 0;
            return XmlSchema.Read(new XmlTextReader(stream), null);
        }
        
        /// <summary>
        /// Shortcut that re-reads the table fields and also has each present table re-read its
        /// column fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        /// <summary>
        /// Each table is looked up by name; a missing table leaves its field null and its InitVars
        /// is skipped. With initTable false only the two table fields are re-read, which the binary
        /// deserialization path relies on.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tablet_User = ((t_UserDataTable)(base.Tables["t_User"]));
            if ((initTable == true)) {
                if ((this.tablet_User != null)) {
                    this.tablet_User.InitVars();
                }
            }
            this.tablet_Gzgw = ((t_GzgwDataTable)(base.Tables["t_Gzgw"]));
            if ((initTable == true)) {
                if ((this.tablet_Gzgw != null)) {
                    this.tablet_Gzgw.InitVars();
                }
            }
        }
        
        /// <summary>
        /// Builds the schema: dataset name "Users", namespace "t_User", a fixed en-US locale so
        /// culture-sensitive comparisons do not vary with the machine, constraint checking on, and
        /// the two typed tables, whose own constructors add the columns and keys.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "Users";
            this.Prefix = "";
            this.Namespace = "t_User";
            this.Locale = new System.Globalization.CultureInfo("en-US");
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            this.tablet_User = new t_UserDataTable();
            base.Tables.Add(this.tablet_User);
            this.tablet_Gzgw = new t_GzgwDataTable();
            base.Tables.Add(this.tablet_Gzgw);
        }
        
        /// <summary>
        /// Returning false keeps the designer from persisting the typed table properties on their
        /// own; the same holds for t_Gzgw below.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializet_User() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializet_Gzgw() {
            return false;
        }
        
        /// <summary>
        /// Only removals matter: after a table or relation is removed, InitVars re-reads every
        /// cached reference, so a removed table's field becomes null instead of pointing at a
        /// detached table. Additions are ignored.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, CollectionChangeEventArgs e) {
            if ((e.Action == CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        /// <summary>
        /// Named by the XmlSchemaProviderAttribute on Users: it adds the full dataset schema to xs
        /// and returns a type whose sequence holds one wildcard element in the dataset's namespace,
        /// "t_User", so the added schema describes the dataset's XML. The temporary Users exists
        /// only to supply that schema and namespace.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static XmlSchemaComplexType GetTypedDataSetSchema(XmlSchemaSet xs) {
            Users ds = new Users();
            XmlSchemaComplexType type = new XmlSchemaComplexType();
            XmlSchemaSequence sequence = new XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            XmlSchemaAny any = new XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        /// <summary>
        /// Handler type for the typed t_User row events; its argument carries the row already cast
        /// to t_UserRow.
        /// </summary>
        public delegate void t_UserRowChangeEventHandler(object sender, t_UserRowChangeEvent e);
        
        /// <summary>
        /// Handler type for the typed t_Gzgw row events, carrying a t_GzgwRow.
        /// </summary>
        public delegate void t_GzgwRowChangeEventHandler(object sender, t_GzgwRowChangeEvent e);
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_UserDataTable : DataTable, System.Collections.IEnumerable {
            
            /// <summary>
            /// Column references cached by InitClass and re-read by InitVars; each Column property
            /// returns one, and t_UserRow reads and writes every value through them.
            /// </summary>
            private DataColumn columnsEmployeeCode;

            private DataColumn columnsEmployeeName;

            private DataColumn columnsDeptCode;
            
            private DataColumn columnsRoleID;
            
            private DataColumn columnsDeptName;
            
            private DataColumn columnsRoleName;
            
            private DataColumn columnsjdw_code;
            
            private DataColumn columngzgw;
            
            private DataColumn columnsjdw_mc;
            
            /// <summary>
            /// Standalone constructor: names the table "t_User" and builds its nine columns and
            /// primary key within BeginInit and EndInit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_UserDataTable() {
                this.TableName = "t_User";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copy constructor used while a schema is read: it copies the name and only those
            /// settings that differ from the source's dataset, so matching settings keep following
            /// whatever dataset this table joins. Example: a source locale of en-US equal to its
            /// dataset's leaves Locale unset here. No columns are added; they arrive through the
            /// Merge that follows in Users. The source must belong to a DataSet, because its
            /// settings are read.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_UserDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Serialization constructor: the base restores columns and rows, then InitVars binds
            /// the column fields by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected t_UserDataTable(SerializationInfo info, StreamingContext context) : 
            base(info, context) {
                this.InitVars();
            }
            
            /// <summary>
            /// Each column property returns its cached field, so it is null until InitClass or
            /// InitVars has run, or if the named column is missing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn sEmployeeCodeColumn {
                get {
                    return this.columnsEmployeeCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn sEmployeeNameColumn {
                get {
                    return this.columnsEmployeeName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn sDeptCodeColumn {
                get {
                    return this.columnsDeptCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn sRoleIDColumn {
                get {
                    return this.columnsRoleID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn sDeptNameColumn {
                get {
                    return this.columnsDeptName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn sRoleNameColumn {
                get {
                    return this.columnsRoleName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn sjdw_codeColumn {
                get {
                    return this.columnsjdw_code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn gzgwColumn {
                get {
                    return this.columngzgw;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn sjdw_mcColumn {
                get {
                    return this.columnsjdw_mc;
                }
            }
            
            /// <summary>
            /// Counts Rows, so rows marked deleted but not yet accepted are still included.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Positional access in Rows order; an index outside 0 to Count minus 1 throws from the
            /// Rows indexer, and the cast holds because NewRowFromBuilder creates every row as
            /// t_UserRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_UserRow this[int index] {
                get {
                    return ((t_UserRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// These four events are raised by the On... overrides below, after the base handlers,
            /// with the row already typed.
            /// </summary>
            public event t_UserRowChangeEventHandler t_UserRowChanging;
            
            public event t_UserRowChangeEventHandler t_UserRowChanged;
            
            public event t_UserRowChangeEventHandler t_UserRowDeleting;
            
            public event t_UserRowChangeEventHandler t_UserRowDeleted;
            
            /// <summary>
            /// Adds a row made by Newt_UserRow; Rows.Add enforces the key and non-null rules,
            /// throwing on a duplicate or missing sEmployeeCode or a missing sEmployeeName.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Addt_UserRow(t_UserRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// ItemArray assigns values by position, so the array must follow InitClass's column
            /// order: code, name, dept code, role id, dept name, role name, sjdw_code, gzgw,
            /// sjdw_mc. The values are set while the row is still detached, before the read-only
            /// sEmployeeCode becomes unchangeable. Adding a second row with code "E01" when one
            /// exists throws a constraint exception.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_UserRow Addt_UserRow(string sEmployeeCode, 
                        string sEmployeeName, 
                        string sDeptCode, 
                        short sRoleID, 
                        string sDeptName, 
                        string sRoleName, 
                        string sjdw_code, 
                        string gzgw, 
                        string sjdw_mc) {
                t_UserRow rowt_UserRow = ((t_UserRow)(this.NewRow()));
                rowt_UserRow.ItemArray = new object[] {
                        sEmployeeCode,
                        sEmployeeName,
                        sDeptCode,
                        sRoleID,
                        sDeptName,
                        sRoleName,
                        sjdw_code,
                        gzgw,
                        sjdw_mc};
                this.Rows.Add(rowt_UserRow);
                return rowt_UserRow;
            }
            
            /// <summary>
            /// Primary-key lookup through Rows.Find, which works because UsersKey1 is created as
            /// the primary key; it returns null when no row has that code.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_UserRow FindBysEmployeeCode(string sEmployeeCode) {
                return ((t_UserRow)(this.Rows.Find(new object[] {
                            sEmployeeCode})));
            }
            
            /// <summary>
            /// Enumerates Rows, yielding each row as object; callers cast each item to t_UserRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return Rows.GetEnumerator();
            }
            
            /// <summary>
            /// The base Clone copies the schema into a fresh instance from CreateInstance, without
            /// rows; InitVars then binds the column fields by name to the columns the clone ends up
            /// with.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                t_UserDataTable cln = ((t_UserDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Makes base operations that create a new table, such as Clone, produce a
            /// t_UserDataTable rather than a plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new t_UserDataTable();
            }
            
            /// <summary>
            /// Re-reads the fields by column name; a name not present leaves its field null, and
            /// the row accessors for that column then fail.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnsEmployeeCode = base.Columns["sEmployeeCode"];
                this.columnsEmployeeName = base.Columns["sEmployeeName"];
                this.columnsDeptCode = base.Columns["sDeptCode"];
                this.columnsRoleID = base.Columns["sRoleID"];
                this.columnsDeptName = base.Columns["sDeptName"];
                this.columnsRoleName = base.Columns["sRoleName"];
                this.columnsjdw_code = base.Columns["sjdw_code"];
                this.columngzgw = base.Columns["gzgw"];
                this.columnsjdw_mc = base.Columns["sjdw_mc"];
            }
            
            /// <summary>
            /// Builds the nine columns in the order Addt_UserRow expects, then makes sEmployeeCode
            /// the primary key: non-null, unique and read-only once its row is in the table.
            /// sEmployeeName must be non-null as well; every other column accepts DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnsEmployeeCode = new DataColumn("sEmployeeCode", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnsEmployeeCode);
                this.columnsEmployeeName = new DataColumn("sEmployeeName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnsEmployeeName);
                this.columnsDeptCode = new DataColumn("sDeptCode", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnsDeptCode);
                this.columnsRoleID = new DataColumn("sRoleID", typeof(short), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnsRoleID);
                this.columnsDeptName = new DataColumn("sDeptName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnsDeptName);
                this.columnsRoleName = new DataColumn("sRoleName", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnsRoleName);
                this.columnsjdw_code = new DataColumn("sjdw_code", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnsjdw_code);
                this.columngzgw = new DataColumn("gzgw", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columngzgw);
                this.columnsjdw_mc = new DataColumn("sjdw_mc", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnsjdw_mc);
                this.Constraints.Add(new UniqueConstraint("UsersKey1", new DataColumn[] {
                                this.columnsEmployeeCode}, true));
                this.columnsEmployeeCode.AllowDBNull = false;
                this.columnsEmployeeCode.ReadOnly = true;
                this.columnsEmployeeCode.Unique = true;
                this.columnsEmployeeName.AllowDBNull = false;
            }
            
            /// <summary>
            /// Creates a detached row with this table's columns; it joins the table only through
            /// Addt_UserRow(row) or Rows.Add, so sEmployeeCode and sEmployeeName need values first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_UserRow Newt_UserRow() {
                return ((t_UserRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Called by NewRow; this is why every row here is a t_UserRow and the casts in the
            /// indexer and event overrides hold.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new t_UserRow(builder);
            }
            
            /// <summary>
            /// Reports the typed row class to the base, which uses it when it needs the table's row
            /// type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(t_UserRow);
            }
            
            /// <summary>
            /// Each of the four overrides calls the base first so untyped handlers run, then raises
            /// the typed event only if it has subscribers.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.t_UserRowChanged != null)) {
                    this.t_UserRowChanged(this, new t_UserRowChangeEvent(((t_UserRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.t_UserRowChanging != null)) {
                    this.t_UserRowChanging(this, new t_UserRowChangeEvent(((t_UserRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.t_UserRowDeleted != null)) {
                    this.t_UserRowDeleted(this, new t_UserRowChangeEvent(((t_UserRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.t_UserRowDeleting != null)) {
                    this.t_UserRowDeleting(this, new t_UserRowChangeEvent(((t_UserRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Takes the row out of the collection at once, unlike marking it deleted, so no
            /// deleted version remains for a later AcceptChanges.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removet_UserRow(t_UserRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Schema provider for this table type: it adds the whole Users schema to xs and
            /// returns a type with any number of XML Schema elements followed by a required
            /// diffgram element, plus fixed attributes naming the dataset namespace and the table
            /// type "t_UserDataTable".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                Users ds = new Users();
                xs.Add(ds.GetSchemaSerializable());
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                // MinOccurs 0 with MaxOccurs at decimal.MaxValue makes the schema element optional
                // and repeatable; Lax validates it only where a definition is known.
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                // MinOccurs 1 with the default maximum of one requires the diffgram element
                // exactly once.
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "t_UserDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_UserRow : DataRow {
            
            /// <summary>
            /// The owning table is cached once so every accessor reaches the column fields without
            /// casting Table again.
            /// </summary>
            private t_UserDataTable tablet_User;
            
            /// <summary>
            /// Rows come from the table's NewRowFromBuilder, so Table is a t_UserDataTable and the
            /// cast succeeds.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_UserRow(System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablet_User = ((t_UserDataTable)(this.Table));
            }
            
            /// <summary>
            /// No DBNull guard here, since the column disallows DBNull; setting it on a row already
            /// in the table throws because the column is read-only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string sEmployeeCode {
                get {
                    return ((string)(this[this.tablet_User.sEmployeeCodeColumn]));
                }
                set {
                    this[this.tablet_User.sEmployeeCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Also unguarded, because sEmployeeName disallows DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string sEmployeeName {
                get {
                    return ((string)(this[this.tablet_User.sEmployeeNameColumn]));
                }
                set {
                    this[this.tablet_User.sEmployeeNameColumn] = value;
                }
            }
            
            /// <summary>
            /// Casting DBNull.Value to string throws InvalidCastException, which is rethrown as
            /// StrongTypingException with the original inside; after SetsDeptCodeNull, for example,
            /// this getter throws until a real value is stored, so check IssDeptCodeNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string sDeptCode {
                get {
                    try {
                        return ((string)(this[this.tablet_User.sDeptCodeColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException("表“t_User”中列“sDeptCode”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_User.sDeptCodeColumn] = value;
                }
            }
            
            /// <summary>
            /// Stored values are Int16, so a role id such as 3 round-trips unchanged; a DBNull
            /// value is reported through StrongTypingException as for sDeptCode.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public short sRoleID {
                get {
                    try {
                        return ((short)(this[this.tablet_User.sRoleIDColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException("表“t_User”中列“sRoleID”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_User.sRoleIDColumn] = value;
                }
            }
            
            /// <summary>
            /// The remaining string getters use the same DBNull guard, each paired with its
            /// Is...Null and Set...Null methods below.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string sDeptName {
                get {
                    try {
                        return ((string)(this[this.tablet_User.sDeptNameColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException("表“t_User”中列“sDeptName”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_User.sDeptNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string sRoleName {
                get {
                    try {
                        return ((string)(this[this.tablet_User.sRoleNameColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException("表“t_User”中列“sRoleName”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_User.sRoleNameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string sjdw_code {
                get {
                    try {
                        return ((string)(this[this.tablet_User.sjdw_codeColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException("表“t_User”中列“sjdw_code”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_User.sjdw_codeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string gzgw {
                get {
                    try {
                        return ((string)(this[this.tablet_User.gzgwColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException("表“t_User”中列“gzgw”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_User.gzgwColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string sjdw_mc {
                get {
                    try {
                        return ((string)(this[this.tablet_User.sjdw_mcColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException("表“t_User”中列“sjdw_mc”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_User.sjdw_mcColumn] = value;
                }
            }
            
            /// <summary>
            /// IsNull tests the current value for DBNull; a false answer is what makes the matching
            /// getter safe to call.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssDeptCodeNull() {
                return this.IsNull(this.tablet_User.sDeptCodeColumn);
            }
            
            /// <summary>
            /// Convert.DBNull is the DBNull.Value singleton; storing it marks the column as null
            /// for IsNull and the getter.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsDeptCodeNull() {
                this[this.tablet_User.sDeptCodeColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssRoleIDNull() {
                return this.IsNull(this.tablet_User.sRoleIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsRoleIDNull() {
                this[this.tablet_User.sRoleIDColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssDeptNameNull() {
                return this.IsNull(this.tablet_User.sDeptNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsDeptNameNull() {
                this[this.tablet_User.sDeptNameColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IssRoleNameNull() {
                return this.IsNull(this.tablet_User.sRoleNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetsRoleNameNull() {
                this[this.tablet_User.sRoleNameColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Issjdw_codeNull() {
                return this.IsNull(this.tablet_User.sjdw_codeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setsjdw_codeNull() {
                this[this.tablet_User.sjdw_codeColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsgzgwNull() {
                return this.IsNull(this.tablet_User.gzgwColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetgzgwNull() {
                this[this.tablet_User.gzgwColumn] = System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool Issjdw_mcNull() {
                return this.IsNull(this.tablet_User.sjdw_mcColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Setsjdw_mcNull() {
                this[this.tablet_User.sjdw_mcColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_GzgwDataTable : DataTable, System.Collections.IEnumerable {
            
            /// <summary>
            /// The two column references for t_Gzgw, set by InitClass and re-read by InitVars.
            /// </summary>
            private DataColumn columnmenuid;
            
            private DataColumn columnmenulb;
            
            /// <summary>
            /// Standalone constructor: names the table "t_Gzgw" and builds its two columns and key
            /// within BeginInit and EndInit.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_GzgwDataTable() {
                this.TableName = "t_Gzgw";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Same copy rules as the t_User copy constructor: settings are copied only when they
            /// differ from the source's dataset, and columns come later from Merge.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_GzgwDataTable(DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Serialization constructor: the base restores the content, then InitVars binds the
            /// two column fields.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected t_GzgwDataTable(SerializationInfo info, StreamingContext context) : 
            base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn menuidColumn {
                get {
                    return this.columnmenuid;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataColumn menulbColumn {
                get {
                    return this.columnmenulb;
                }
            }
            
            /// <summary>
            /// Counts Rows, including rows marked deleted but not yet accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// Positional access in Rows order; the cast holds because NewRowFromBuilder creates
            /// t_GzgwRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_GzgwRow this[int index] {
                get {
                    return ((t_GzgwRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Raised by the On... overrides below, after the base handlers.
            /// </summary>
            public event t_GzgwRowChangeEventHandler t_GzgwRowChanging;
            
            public event t_GzgwRowChangeEventHandler t_GzgwRowChanged;
            
            public event t_GzgwRowChangeEventHandler t_GzgwRowDeleting;
            
            public event t_GzgwRowChangeEventHandler t_GzgwRowDeleted;
            
            /// <summary>
            /// Rows.Add enforces the key, rejecting a duplicate or missing menuid.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Addt_GzgwRow(t_GzgwRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Values go in by position, menuid then menulb, matching InitClass's column order;
            /// menuid is written while the row is detached, before it becomes read-only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_GzgwRow Addt_GzgwRow(string menuid, string menulb) {
                t_GzgwRow rowt_GzgwRow = ((t_GzgwRow)(this.NewRow()));
                rowt_GzgwRow.ItemArray = new object[] {
                        menuid,
                        menulb};
                this.Rows.Add(rowt_GzgwRow);
                return rowt_GzgwRow;
            }
            
            /// <summary>
            /// Primary-key lookup by menuid; returns null when no row matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_GzgwRow FindBymenuid(string menuid) {
                return ((t_GzgwRow)(this.Rows.Find(new object[] {
                            menuid})));
            }
            
            /// <summary>
            /// Yields each row as object; callers cast to t_GzgwRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual IEnumerator GetEnumerator() {
                return Rows.GetEnumerator();
            }
            
            /// <summary>
            /// Re-binds the column fields to the clone's own columns after the base copies the
            /// schema.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override DataTable Clone() {
                t_GzgwDataTable cln = ((t_GzgwDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Makes base operations that create a new table produce a t_GzgwDataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataTable CreateInstance() {
                return new t_GzgwDataTable();
            }
            
            /// <summary>
            /// Looks up both columns by name; a missing name leaves its field null.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnmenuid = base.Columns["menuid"];
                this.columnmenulb = base.Columns["menulb"];
            }
            
            /// <summary>
            /// Builds two string columns; menuid becomes the primary key through Constraint1,
            /// non-null, unique and read-only once its row is in the table, while menulb accepts
            /// DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnmenuid = new DataColumn("menuid", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnmenuid);
                this.columnmenulb = new DataColumn("menulb", typeof(string), null, System.Data.MappingType.Element);
                base.Columns.Add(this.columnmenulb);
                this.Constraints.Add(new UniqueConstraint("Constraint1", new DataColumn[] {
                                this.columnmenuid}, true));
                this.columnmenuid.AllowDBNull = false;
                this.columnmenuid.ReadOnly = true;
                this.columnmenuid.Unique = true;
            }
            
            /// <summary>
            /// Creates a detached typed row; set menuid before adding it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_GzgwRow Newt_GzgwRow() {
                return ((t_GzgwRow)(this.NewRow()));
            }
            
            /// <summary>
            /// Called by NewRow, so every row in this table is a t_GzgwRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new t_GzgwRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override System.Type GetRowType() {
                return typeof(t_GzgwRow);
            }
            
            /// <summary>
            /// Same order as the t_User overrides: base handlers first, then the typed event if
            /// subscribed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.t_GzgwRowChanged != null)) {
                    this.t_GzgwRowChanged(this, new t_GzgwRowChangeEvent(((t_GzgwRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.t_GzgwRowChanging != null)) {
                    this.t_GzgwRowChanging(this, new t_GzgwRowChangeEvent(((t_GzgwRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.t_GzgwRowDeleted != null)) {
                    this.t_GzgwRowDeleted(this, new t_GzgwRowChangeEvent(((t_GzgwRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.t_GzgwRowDeleting != null)) {
                    this.t_GzgwRowDeleting(this, new t_GzgwRowChangeEvent(((t_GzgwRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Removes the row from the collection at once rather than marking it deleted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void Removet_GzgwRow(t_GzgwRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Same schema shape as the t_User provider, with the table type fixed as
            /// "t_GzgwDataTable".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs) {
                XmlSchemaComplexType type = new XmlSchemaComplexType();
                XmlSchemaSequence sequence = new XmlSchemaSequence();
                Users ds = new Users();
                xs.Add(ds.GetSchemaSerializable());
                XmlSchemaAny any1 = new XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                XmlSchemaAny any2 = new XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                XmlSchemaAttribute attribute1 = new XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                XmlSchemaAttribute attribute2 = new XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "t_GzgwDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_GzgwRow : DataRow {
            
            /// <summary>
            /// Owning table cached once for the accessors.
            /// </summary>
            private t_GzgwDataTable tablet_Gzgw;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal t_GzgwRow(System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablet_Gzgw = ((t_GzgwDataTable)(this.Table));
            }
            
            /// <summary>
            /// Unguarded, since menuid disallows DBNull; setting it on a row already in the table
            /// throws because the column is read-only.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string menuid {
                get {
                    return ((string)(this[this.tablet_Gzgw.menuidColumn]));
                }
                set {
                    this[this.tablet_Gzgw.menuidColumn] = value;
                }
            }
            
            /// <summary>
            /// A DBNull menulb makes the cast fail, rethrown as StrongTypingException; check
            /// IsmenulbNull first.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string menulb {
                get {
                    try {
                        return ((string)(this[this.tablet_Gzgw.menulbColumn]));
                    }
                    catch (System.InvalidCastException e) {
                        throw new StrongTypingException("表“t_Gzgw”中列“menulb”的值为 DBNull。", e);
                    }
                }
                set {
                    this[this.tablet_Gzgw.menulbColumn] = value;
                }
            }
            
            /// <summary>
            /// Reports whether menulb holds DBNull; SetmenulbNull below stores it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsmenulbNull() {
                return this.IsNull(this.tablet_Gzgw.menulbColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetmenulbNull() {
                this[this.tablet_Gzgw.menulbColumn] = System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_UserRowChangeEvent : EventArgs {
            
            /// <summary>
            /// Row and action are captured at construction and only exposed through read-only
            /// properties.
            /// </summary>
            private t_UserRow eventRow;
            
            private DataRowAction eventAction;
            
            /// <summary>
            /// The table overrides pass e.Action through unchanged, for example Add, Change or
            /// Delete.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_UserRowChangeEvent(t_UserRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_UserRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class t_GzgwRowChangeEvent : EventArgs {
            
            /// <summary>
            /// Row and action captured once for the t_Gzgw events.
            /// </summary>
            private t_GzgwRow eventRow;
            
            private DataRowAction eventAction;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_GzgwRowChangeEvent(t_GzgwRow row, DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public t_GzgwRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        /// Each member carries an explicit value from 0 through 8, so reordering members leaves the
        /// numbers they convert to unchanged.
        /// </summary>
        public enum RoleEnum
        {

            SurperAdmin = 0,

            PlatFormAdmin = 1,

            SystemAdmin = 2,

            MZUser = 3,

            ZYUser = 4,

            Druger = 5,

            MZDruger = 6,

            ZYDruger = 7,

            ChiefDoctor = 8
        }
        
        /// <summary>
        /// Exposes the t_User table and column names as constants equal to the names InitClass
        /// uses, so code can refer to them without an instance.
        /// </summary>
        public class t_UserDataTableEx
            : t_UserDataTable
        {
            /// <summary>
            /// 表名
            /// </summary>
            public const string TableName_User = "t_User";
            
            /// <summary>
            /// 用户ID
            /// </summary>
            public const string FIELD_UserID = "sEmployeeCode";
            
            /// <summary>
            /// 用户名
            /// </summary>
            public const string FIELD_Name = "sEmployeeName";
            
            /// <summary>
            /// 部门ID
            /// </summary>
            public const string FIELD_DepartmentID = "sDeptCode";
            
            /// <summary>
            /// 部门名称
            /// </summary>
            public const string FIELD_DepartmentName = "sDeptName";
            
            public const string FIELD_RoleID = "sRoleID";
            
            public const string FIELD_RoleName = "sRoleName";
            
            public const string FIELD_Sjdw_Code = "sjdw_code";
            
            public const string FIELD_Sjdw_Mc = "sjdw_mc";
            
            public const string FIELD_Gzgw = "gzgw";
            
            /// <summary>
            /// Equal to the menuid column name of t_Gzgw; t_User has no column of that name.
            /// </summary>
            public const string FIELD_Menu = "menuid";
            
            /// <summary>
            /// Internal constructor; it runs the base constructor, which builds the full t_User
            /// schema, while the constants need no instance at all.
            /// </summary>
            internal t_UserDataTableEx() {
            }
        }
    }
}

#pragma warning restore 1591

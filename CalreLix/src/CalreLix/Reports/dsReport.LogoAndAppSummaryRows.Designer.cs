namespace CalreLix.Reports {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("dsReport")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class dsReport : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dtCategorySummaryRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CATEGORY {
                get {
                    try {
                        return ((string)(this[this.tabledtCategorySummary.CATEGORYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CATEGORY\' in table \'dtCategorySummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummary.CATEGORYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SESSIONPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtCategorySummary.SESSIONPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SESSIONPERIOD\' in table \'dtCategorySummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummary.SESSIONPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtCategorySummary.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'dtCategorySummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummary.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVE_PERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtCategorySummary.ACTIVE_PERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVE_PERIOD\' in table \'dtCategorySummary\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummary.ACTIVE_PERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPIDNull() {
                return this.IsNull(this.tabledtCategorySummary.COMPUTERGROUPIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPIDNull() {
                this[this.tabledtCategorySummary.COMPUTERGROUPIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tabledtCategorySummary.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tabledtCategorySummary.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtCategorySummary.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtCategorySummary.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCATEGORYNull() {
                return this.IsNull(this.tabledtCategorySummary.CATEGORYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCATEGORYNull() {
                this[this.tabledtCategorySummary.CATEGORYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSESSIONPERIODNull() {
                return this.IsNull(this.tabledtCategorySummary.SESSIONPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSESSIONPERIODNull() {
                this[this.tabledtCategorySummary.SESSIONPERIODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtCategorySummary.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtCategorySummary.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVE_PERIODNull() {
                return this.IsNull(this.tabledtCategorySummary.ACTIVE_PERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVE_PERIODNull() {
                this[this.tabledtCategorySummary.ACTIVE_PERIODColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class dtCategorySummaryUserRow : global::System.Data.DataRow {
            
            private dtCategorySummaryUserDataTable tabledtCategorySummaryUser;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtCategorySummaryUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtCategorySummaryUser = ((dtCategorySummaryUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int USERGROUPID {
                get {
                    try {
                        return ((int)(this[this.tabledtCategorySummaryUser.USERGROUPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPID\' in table \'dtCategorySummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummaryUser.USERGROUPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategorySummaryUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'dtCategorySummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummaryUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategorySummaryUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtCategorySummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummaryUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CATEGORY {
                get {
                    try {
                        return ((string)(this[this.tabledtCategorySummaryUser.CATEGORYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CATEGORY\' in table \'dtCategorySummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummaryUser.CATEGORYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SESSIONPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtCategorySummaryUser.SESSIONPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SESSIONPERIOD\' in table \'dtCategorySummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummaryUser.SESSIONPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVEPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtCategorySummaryUser.ACTIVEPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVEPERIOD\' in table \'dtCategorySummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummaryUser.ACTIVEPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPIDNull() {
                return this.IsNull(this.tabledtCategorySummaryUser.USERGROUPIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPIDNull() {
                this[this.tabledtCategorySummaryUser.USERGROUPIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tabledtCategorySummaryUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tabledtCategorySummaryUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtCategorySummaryUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtCategorySummaryUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCATEGORYNull() {
                return this.IsNull(this.tabledtCategorySummaryUser.CATEGORYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCATEGORYNull() {
                this[this.tabledtCategorySummaryUser.CATEGORYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSESSIONPERIODNull() {
                return this.IsNull(this.tabledtCategorySummaryUser.SESSIONPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSESSIONPERIODNull() {
                this[this.tabledtCategorySummaryUser.SESSIONPERIODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVEPERIODNull() {
                return this.IsNull(this.tabledtCategorySummaryUser.ACTIVEPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVEPERIODNull() {
                this[this.tabledtCategorySummaryUser.ACTIVEPERIODColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class dtLOGORow : global::System.Data.DataRow {
            
            private dtLOGODataTable tabledtLOGO;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtLOGORow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtLOGO = ((dtLOGODataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] CLIENTLOGO {
                get {
                    try {
                        return ((byte[])(this[this.tabledtLOGO.CLIENTLOGOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CLIENTLOGO\' in table \'dtLOGO\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtLOGO.CLIENTLOGOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCLIENTLOGONull() {
                return this.IsNull(this.tabledtLOGO.CLIENTLOGOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCLIENTLOGONull() {
                this[this.tabledtLOGO.CLIENTLOGOColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class dtLOGO1Row : global::System.Data.DataRow {
            
            private dtLOGO1DataTable tabledtLOGO1;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtLOGO1Row(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtLOGO1 = ((dtLOGO1DataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public byte[] CLIENTLOGO {
                get {
                    try {
                        return ((byte[])(this[this.tabledtLOGO1.CLIENTLOGOColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CLIENTLOGO\' in table \'dtLOGO1\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtLOGO1.CLIENTLOGOColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCLIENTLOGONull() {
                return this.IsNull(this.tabledtLOGO1.CLIENTLOGOColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCLIENTLOGONull() {
                this[this.tabledtLOGO1.CLIENTLOGOColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class dtApplSummaryPCRow : global::System.Data.DataRow {
            
            private dtApplSummaryPCDataTable tabledtApplSummaryPC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtApplSummaryPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtApplSummaryPC = ((dtApplSummaryPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPID {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryPC.COMPUTERGROUPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPID\' in table \'dtApplSummaryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryPC.COMPUTERGROUPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'dtApplSummaryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtApplSummaryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryPC.APPLNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLNAME\' in table \'dtApplSummaryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryPC.APPLNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CAPPLDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryPC.CAPPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CAPPLDESC\' in table \'dtApplSummaryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryPC.CAPPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryPC.APPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLDESC\' in table \'dtApplSummaryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryPC.APPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryPC.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'dtApplSummaryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryPC.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVEPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtApplSummaryPC.ACTIVEPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVEPERIOD\' in table \'dtApplSummaryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryPC.ACTIVEPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPIDNull() {
                return this.IsNull(this.tabledtApplSummaryPC.COMPUTERGROUPIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPIDNull() {
                this[this.tabledtApplSummaryPC.COMPUTERGROUPIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tabledtApplSummaryPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tabledtApplSummaryPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtApplSummaryPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtApplSummaryPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLNAMENull() {
                return this.IsNull(this.tabledtApplSummaryPC.APPLNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLNAMENull() {
                this[this.tabledtApplSummaryPC.APPLNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCAPPLDESCNull() {
                return this.IsNull(this.tabledtApplSummaryPC.CAPPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCAPPLDESCNull() {
                this[this.tabledtApplSummaryPC.CAPPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLDESCNull() {
                return this.IsNull(this.tabledtApplSummaryPC.APPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLDESCNull() {
                this[this.tabledtApplSummaryPC.APPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtApplSummaryPC.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtApplSummaryPC.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVEPERIODNull() {
                return this.IsNull(this.tabledtApplSummaryPC.ACTIVEPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVEPERIODNull() {
                this[this.tabledtApplSummaryPC.ACTIVEPERIODColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public class dtApplSummaryUserRow : global::System.Data.DataRow {
            
            private dtApplSummaryUserDataTable tabledtApplSummaryUser;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtApplSummaryUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtApplSummaryUser = ((dtApplSummaryUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPID {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryUser.USERGROUPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPID\' in table \'dtApplSummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryUser.USERGROUPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'dtApplSummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtApplSummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryUser.APPLNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLNAME\' in table \'dtApplSummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryUser.APPLNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CAPPLDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryUser.CAPPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CAPPLDESC\' in table \'dtApplSummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryUser.CAPPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtApplSummaryUser.APPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLDESC\' in table \'dtApplSummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryUser.APPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVEPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtApplSummaryUser.ACTIVEPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVEPERIOD\' in table \'dtApplSummaryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtApplSummaryUser.ACTIVEPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPIDNull() {
                return this.IsNull(this.tabledtApplSummaryUser.USERGROUPIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPIDNull() {
                this[this.tabledtApplSummaryUser.USERGROUPIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tabledtApplSummaryUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tabledtApplSummaryUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtApplSummaryUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtApplSummaryUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLNAMENull() {
                return this.IsNull(this.tabledtApplSummaryUser.APPLNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLNAMENull() {
                this[this.tabledtApplSummaryUser.APPLNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCAPPLDESCNull() {
                return this.IsNull(this.tabledtApplSummaryUser.CAPPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCAPPLDESCNull() {
                this[this.tabledtApplSummaryUser.CAPPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLDESCNull() {
                return this.IsNull(this.tabledtApplSummaryUser.APPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLDESCNull() {
                this[this.tabledtApplSummaryUser.APPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVEPERIODNull() {
                return this.IsNull(this.tabledtApplSummaryUser.ACTIVEPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVEPERIODNull() {
                this[this.tabledtApplSummaryUser.ACTIVEPERIODColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TopNAppPCRow : global::System.Data.DataRow {
            
            private TopNAppPCDataTable tableTopNAppPC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TopNAppPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTopNAppPC = ((TopNAppPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'TopNAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'TopNAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long COMPUTERID {
                get {
                    try {
                        return ((long)(this[this.tableTopNAppPC.COMPUTERIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERID\' in table \'TopNAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppPC.COMPUTERIDColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591

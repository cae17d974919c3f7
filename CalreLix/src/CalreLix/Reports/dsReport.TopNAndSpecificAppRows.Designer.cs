namespace CalreLix.Reports {


    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReport : global::System.Data.DataSet {


        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class TopNAppPCRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppPC.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'TopNAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppPC.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLNAME {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppPC.APPLNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLNAME\' in table \'TopNAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppPC.APPLNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CAPPLDESC {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppPC.CAPPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CAPPLDESC\' in table \'TopNAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppPC.CAPPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLDESC {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppPC.APPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLDESC\' in table \'TopNAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppPC.APPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVETIME {
                get {
                    try {
                        return ((long)(this[this.tableTopNAppPC.ACTIVETIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVETIME\' in table \'TopNAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppPC.ACTIVETIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tableTopNAppPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tableTopNAppPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tableTopNAppPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tableTopNAppPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERIDNull() {
                return this.IsNull(this.tableTopNAppPC.COMPUTERIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERIDNull() {
                this[this.tableTopNAppPC.COMPUTERIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tableTopNAppPC.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tableTopNAppPC.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLNAMENull() {
                return this.IsNull(this.tableTopNAppPC.APPLNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLNAMENull() {
                this[this.tableTopNAppPC.APPLNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCAPPLDESCNull() {
                return this.IsNull(this.tableTopNAppPC.CAPPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCAPPLDESCNull() {
                this[this.tableTopNAppPC.CAPPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLDESCNull() {
                return this.IsNull(this.tableTopNAppPC.APPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLDESCNull() {
                this[this.tableTopNAppPC.APPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVETIMENull() {
                return this.IsNull(this.tableTopNAppPC.ACTIVETIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVETIMENull() {
                this[this.tableTopNAppPC.ACTIVETIMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class TopNAppUserRow : global::System.Data.DataRow {
            
            private TopNAppUserDataTable tableTopNAppUser;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal TopNAppUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableTopNAppUser = ((TopNAppUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'TopNAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'TopNAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERID {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppUser.USERIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERID\' in table \'TopNAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppUser.USERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLNAME {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppUser.APPLNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLNAME\' in table \'TopNAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppUser.APPLNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CAPPLDESC {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppUser.CAPPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CAPPLDESC\' in table \'TopNAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppUser.CAPPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLDESC {
                get {
                    try {
                        return ((string)(this[this.tableTopNAppUser.APPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLDESC\' in table \'TopNAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppUser.APPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVETIME {
                get {
                    try {
                        return ((long)(this[this.tableTopNAppUser.ACTIVETIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVETIME\' in table \'TopNAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableTopNAppUser.ACTIVETIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tableTopNAppUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tableTopNAppUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tableTopNAppUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tableTopNAppUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERIDNull() {
                return this.IsNull(this.tableTopNAppUser.USERIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERIDNull() {
                this[this.tableTopNAppUser.USERIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLNAMENull() {
                return this.IsNull(this.tableTopNAppUser.APPLNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLNAMENull() {
                this[this.tableTopNAppUser.APPLNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCAPPLDESCNull() {
                return this.IsNull(this.tableTopNAppUser.CAPPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCAPPLDESCNull() {
                this[this.tableTopNAppUser.CAPPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLDESCNull() {
                return this.IsNull(this.tableTopNAppUser.APPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLDESCNull() {
                this[this.tableTopNAppUser.APPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVETIMENull() {
                return this.IsNull(this.tableTopNAppUser.ACTIVETIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVETIMENull() {
                this[this.tableTopNAppUser.ACTIVETIMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtSpcAppUserRow : global::System.Data.DataRow {
            
            private dtSpcAppUserDataTable tabledtSpcAppUser;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtSpcAppUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtSpcAppUser = ((dtSpcAppUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GROUPPARENT {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppUser.GROUPPARENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GROUPPARENT\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.GROUPPARENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppUser.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppUser.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppUser.APPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPNAME\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.APPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CAPPLDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppUser.CAPPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CAPPLDESC\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.CAPPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppUser.APPDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPDESC\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.APPDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime APPDATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSpcAppUser.APPDATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPDATE\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.APPDATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVEPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtSpcAppUser.ACTIVEPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVEPERIOD\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.ACTIVEPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int BLOCKEDSTATUS {
                get {
                    try {
                        return ((int)(this[this.tabledtSpcAppUser.BLOCKEDSTATUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BLOCKEDSTATUS\' in table \'dtSpcAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppUser.BLOCKEDSTATUSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGROUPPARENTNull() {
                return this.IsNull(this.tabledtSpcAppUser.GROUPPARENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGROUPPARENTNull() {
                this[this.tabledtSpcAppUser.GROUPPARENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tabledtSpcAppUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tabledtSpcAppUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtSpcAppUser.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtSpcAppUser.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtSpcAppUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtSpcAppUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtSpcAppUser.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtSpcAppUser.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPNAMENull() {
                return this.IsNull(this.tabledtSpcAppUser.APPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPNAMENull() {
                this[this.tabledtSpcAppUser.APPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCAPPLDESCNull() {
                return this.IsNull(this.tabledtSpcAppUser.CAPPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCAPPLDESCNull() {
                this[this.tabledtSpcAppUser.CAPPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPDESCNull() {
                return this.IsNull(this.tabledtSpcAppUser.APPDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPDESCNull() {
                this[this.tabledtSpcAppUser.APPDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPDATENull() {
                return this.IsNull(this.tabledtSpcAppUser.APPDATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPDATENull() {
                this[this.tabledtSpcAppUser.APPDATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVEPERIODNull() {
                return this.IsNull(this.tabledtSpcAppUser.ACTIVEPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVEPERIODNull() {
                this[this.tabledtSpcAppUser.ACTIVEPERIODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBLOCKEDSTATUSNull() {
                return this.IsNull(this.tabledtSpcAppUser.BLOCKEDSTATUSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBLOCKEDSTATUSNull() {
                this[this.tabledtSpcAppUser.BLOCKEDSTATUSColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtSpcAppPCRow : global::System.Data.DataRow {
            
            private dtSpcAppPCDataTable tabledtSpcAppPC;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtSpcAppPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtSpcAppPC = ((dtSpcAppPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GROUPPARENT {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppPC.GROUPPARENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GROUPPARENT\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.GROUPPARENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppPC.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppPC.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppPC.APPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPNAME\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.APPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CAPPLDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppPC.CAPPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CAPPLDESC\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.CAPPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtSpcAppPC.APPDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPDESC\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.APPDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime APPDATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSpcAppPC.APPDATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPDATE\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.APPDATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVEPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtSpcAppPC.ACTIVEPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVEPERIOD\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.ACTIVEPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int BLOCKEDSTATUS {
                get {
                    try {
                        return ((int)(this[this.tabledtSpcAppPC.BLOCKEDSTATUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BLOCKEDSTATUS\' in table \'dtSpcAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSpcAppPC.BLOCKEDSTATUSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGROUPPARENTNull() {
                return this.IsNull(this.tabledtSpcAppPC.GROUPPARENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGROUPPARENTNull() {
                this[this.tabledtSpcAppPC.GROUPPARENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tabledtSpcAppPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tabledtSpcAppPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtSpcAppPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtSpcAppPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtSpcAppPC.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtSpcAppPC.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtSpcAppPC.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtSpcAppPC.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591

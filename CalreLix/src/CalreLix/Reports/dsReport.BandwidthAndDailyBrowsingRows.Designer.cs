namespace CalreLix.Reports {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReport : global::System.Data.DataSet {
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dtSumBwhPCRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GROUPPARENT {
                get {
                    try {
                        return ((string)(this[this.tabledtSumBwhPC.GROUPPARENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GROUPPARENT\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.GROUPPARENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSumBwhPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSumBwhPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtSumBwhPC.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime CURRENTDATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSumBwhPC.CURRENTDATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CURRENTDATE\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.CURRENTDATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime STARTTIME {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSumBwhPC.STARTTIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'STARTTIME\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.STARTTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LASTUPDATED {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtSumBwhPC.LASTUPDATEDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LASTUPDATED\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.LASTUPDATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SENT_BYTES {
                get {
                    try {
                        return ((long)(this[this.tabledtSumBwhPC.SENT_BYTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SENT_BYTES\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.SENT_BYTESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long RECEIVE_BYTES {
                get {
                    try {
                        return ((long)(this[this.tabledtSumBwhPC.RECEIVE_BYTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RECEIVE_BYTES\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.RECEIVE_BYTESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtSumBwhPC.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'dtSumBwhPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtSumBwhPC.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGROUPPARENTNull() {
                return this.IsNull(this.tabledtSumBwhPC.GROUPPARENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGROUPPARENTNull() {
                this[this.tabledtSumBwhPC.GROUPPARENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tabledtSumBwhPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tabledtSumBwhPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtSumBwhPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtSumBwhPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtSumBwhPC.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtSumBwhPC.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCURRENTDATENull() {
                return this.IsNull(this.tabledtSumBwhPC.CURRENTDATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCURRENTDATENull() {
                this[this.tabledtSumBwhPC.CURRENTDATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSTARTTIMENull() {
                return this.IsNull(this.tabledtSumBwhPC.STARTTIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSTARTTIMENull() {
                this[this.tabledtSumBwhPC.STARTTIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLASTUPDATEDNull() {
                return this.IsNull(this.tabledtSumBwhPC.LASTUPDATEDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLASTUPDATEDNull() {
                this[this.tabledtSumBwhPC.LASTUPDATEDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSENT_BYTESNull() {
                return this.IsNull(this.tabledtSumBwhPC.SENT_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSENT_BYTESNull() {
                this[this.tabledtSumBwhPC.SENT_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRECEIVE_BYTESNull() {
                return this.IsNull(this.tabledtSumBwhPC.RECEIVE_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRECEIVE_BYTESNull() {
                this[this.tabledtSumBwhPC.RECEIVE_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtSumBwhPC.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtSumBwhPC.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtBrwDayUserRow : global::System.Data.DataRow {
            
            private dtBrwDayUserDataTable tabledtBrwDayUser;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtBrwDayUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtBrwDayUser = ((dtBrwDayUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtBrwDayUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'dtBrwDayUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBrwDayUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtBrwDayUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtBrwDayUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBrwDayUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string WEEK_DAY {
                get {
                    try {
                        return ((string)(this[this.tabledtBrwDayUser.WEEK_DAYColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'WEEK_DAY\' in table \'dtBrwDayUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBrwDayUser.WEEK_DAYColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime BROWSE_DATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtBrwDayUser.BROWSE_DATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BROWSE_DATE\' in table \'dtBrwDayUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBrwDayUser.BROWSE_DATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public double SESSIONPERIOD {
                get {
                    try {
                        return ((double)(this[this.tabledtBrwDayUser.SESSIONPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SESSIONPERIOD\' in table \'dtBrwDayUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBrwDayUser.SESSIONPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tabledtBrwDayUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tabledtBrwDayUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtBrwDayUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtBrwDayUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWEEK_DAYNull() {
                return this.IsNull(this.tabledtBrwDayUser.WEEK_DAYColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWEEK_DAYNull() {
                this[this.tabledtBrwDayUser.WEEK_DAYColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBROWSE_DATENull() {
                return this.IsNull(this.tabledtBrwDayUser.BROWSE_DATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBROWSE_DATENull() {
                this[this.tabledtBrwDayUser.BROWSE_DATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSESSIONPERIODNull() {
                return this.IsNull(this.tabledtBrwDayUser.SESSIONPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSESSIONPERIODNull() {
                this[this.tabledtBrwDayUser.SESSIONPERIODColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtBwhTotSumPCRow : global::System.Data.DataRow {
            
            private dtBwhTotSumPCDataTable tabledtBwhTotSumPC;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtBwhTotSumPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtBwhTotSumPC = ((dtBwhTotSumPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GROUPPARENT {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumPC.GROUPPARENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GROUPPARENT\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.GROUPPARENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumPC.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string URL {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumPC.URLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'URL\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.URLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime STARTTIME {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtBwhTotSumPC.STARTTIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'STARTTIME\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.STARTTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LASTUPDATED {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtBwhTotSumPC.LASTUPDATEDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LASTUPDATED\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.LASTUPDATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SENT_BYTES {
                get {
                    try {
                        return ((long)(this[this.tabledtBwhTotSumPC.SENT_BYTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SENT_BYTES\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.SENT_BYTESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long RECEIVE_BYTES {
                get {
                    try {
                        return ((long)(this[this.tabledtBwhTotSumPC.RECEIVE_BYTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RECEIVE_BYTES\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.RECEIVE_BYTESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long TOTAL_BYTES {
                get {
                    try {
                        return ((long)(this[this.tabledtBwhTotSumPC.TOTAL_BYTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOTAL_BYTES\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.TOTAL_BYTESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumPC.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'dtBwhTotSumPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumPC.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGROUPPARENTNull() {
                return this.IsNull(this.tabledtBwhTotSumPC.GROUPPARENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGROUPPARENTNull() {
                this[this.tabledtBwhTotSumPC.GROUPPARENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tabledtBwhTotSumPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tabledtBwhTotSumPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtBwhTotSumPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtBwhTotSumPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtBwhTotSumPC.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtBwhTotSumPC.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsURLNull() {
                return this.IsNull(this.tabledtBwhTotSumPC.URLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetURLNull() {
                this[this.tabledtBwhTotSumPC.URLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSTARTTIMENull() {
                return this.IsNull(this.tabledtBwhTotSumPC.STARTTIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSTARTTIMENull() {
                this[this.tabledtBwhTotSumPC.STARTTIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLASTUPDATEDNull() {
                return this.IsNull(this.tabledtBwhTotSumPC.LASTUPDATEDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLASTUPDATEDNull() {
                this[this.tabledtBwhTotSumPC.LASTUPDATEDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSENT_BYTESNull() {
                return this.IsNull(this.tabledtBwhTotSumPC.SENT_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSENT_BYTESNull() {
                this[this.tabledtBwhTotSumPC.SENT_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRECEIVE_BYTESNull() {
                return this.IsNull(this.tabledtBwhTotSumPC.RECEIVE_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRECEIVE_BYTESNull() {
                this[this.tabledtBwhTotSumPC.RECEIVE_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTOTAL_BYTESNull() {
                return this.IsNull(this.tabledtBwhTotSumPC.TOTAL_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTOTAL_BYTESNull() {
                this[this.tabledtBwhTotSumPC.TOTAL_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtBwhTotSumPC.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtBwhTotSumPC.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtBwhTotSumUserRow : global::System.Data.DataRow {
            
            private dtBwhTotSumUserDataTable tabledtBwhTotSumUser;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtBwhTotSumUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtBwhTotSumUser = ((dtBwhTotSumUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPID {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumUser.USERGROUPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPID\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.USERGROUPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GROUPPARENT {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumUser.GROUPPARENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GROUPPARENT\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.GROUPPARENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumUser.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long RECEIVE_BYTES {
                get {
                    try {
                        return ((long)(this[this.tabledtBwhTotSumUser.RECEIVE_BYTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'RECEIVE_BYTES\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.RECEIVE_BYTESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime STARTTIME {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtBwhTotSumUser.STARTTIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'STARTTIME\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.STARTTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime LASTUPDATED {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtBwhTotSumUser.LASTUPDATEDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'LASTUPDATED\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.LASTUPDATEDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SENT_BYTES {
                get {
                    try {
                        return ((long)(this[this.tabledtBwhTotSumUser.SENT_BYTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SENT_BYTES\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.SENT_BYTESColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

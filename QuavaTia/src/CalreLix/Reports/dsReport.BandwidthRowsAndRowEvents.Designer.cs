namespace CalreLix.Reports {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReport : global::System.Data.DataSet {
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class dtSumBwhUserRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGROUPPARENTNull() {
                return this.IsNull(this.tabledtSumBwhUser.GROUPPARENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGROUPPARENTNull() {
                this[this.tabledtSumBwhUser.GROUPPARENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tabledtSumBwhUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tabledtSumBwhUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtSumBwhUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtSumBwhUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtSumBwhUser.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtSumBwhUser.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCURRENTDATENull() {
                return this.IsNull(this.tabledtSumBwhUser.CURRENTDATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCURRENTDATENull() {
                this[this.tabledtSumBwhUser.CURRENTDATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSTARTTIMENull() {
                return this.IsNull(this.tabledtSumBwhUser.STARTTIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSTARTTIMENull() {
                this[this.tabledtSumBwhUser.STARTTIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLASTUPDATEDNull() {
                return this.IsNull(this.tabledtSumBwhUser.LASTUPDATEDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLASTUPDATEDNull() {
                this[this.tabledtSumBwhUser.LASTUPDATEDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSENT_BYTESNull() {
                return this.IsNull(this.tabledtSumBwhUser.SENT_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSENT_BYTESNull() {
                this[this.tabledtSumBwhUser.SENT_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRECEIVE_BYTESNull() {
                return this.IsNull(this.tabledtSumBwhUser.RECEIVE_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRECEIVE_BYTESNull() {
                this[this.tabledtSumBwhUser.RECEIVE_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtSumBwhUser.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtSumBwhUser.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtSumBwhPCRow : global::System.Data.DataRow {
            
            private dtSumBwhPCDataTable tabledtSumBwhPC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtSumBwhPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtSumBwhPC = ((dtSumBwhPCDataTable)(this.Table));
            }
            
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
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtBrwDayRowChangeEvent : global::System.EventArgs {
            
            private dtBrwDayRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtBrwDayRowChangeEvent(dtBrwDayRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtBrwDayRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtBrwHourUserRowChangeEvent : global::System.EventArgs {
            
            private dtBrwHourUserRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtBrwHourUserRowChangeEvent(dtBrwHourUserRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtBrwHourUserRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtBrwHourRowChangeEvent : global::System.EventArgs {
            
            private dtBrwHourRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtBrwHourRowChangeEvent(dtBrwHourRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtBrwHourRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtAllBwhPCRowChangeEvent : global::System.EventArgs {
            
            private dtAllBwhPCRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtAllBwhPCRowChangeEvent(dtAllBwhPCRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtAllBwhPCRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtAllBwhUserRowChangeEvent : global::System.EventArgs {
            
            private dtAllBwhUserRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtAllBwhUserRowChangeEvent(dtAllBwhUserRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtAllBwhUserRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtSumBwhUserRowChangeEvent : global::System.EventArgs {
            
            private dtSumBwhUserRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtSumBwhUserRowChangeEvent(dtSumBwhUserRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtSumBwhUserRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtSumBwhPCRowChangeEvent : global::System.EventArgs {
            
            private dtSumBwhPCRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtSumBwhPCRowChangeEvent(dtSumBwhPCRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtSumBwhPCRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtBrwDayUserRowChangeEvent : global::System.EventArgs {
            
            private dtBrwDayUserRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtBrwDayUserRowChangeEvent(dtBrwDayUserRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public dtBrwDayUserRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        public delegate void dtAllBwhPCRowChangeEventHandler(object sender, dtAllBwhPCRowChangeEvent e);
        
        public delegate void dtAllBwhUserRowChangeEventHandler(object sender, dtAllBwhUserRowChangeEvent e);
        
        public delegate void dtBrwDayRowChangeEventHandler(object sender, dtBrwDayRowChangeEvent e);

        public delegate void dtBrwDayUserRowChangeEventHandler(object sender, dtBrwDayUserRowChangeEvent e);

        public delegate void dtBrwHourRowChangeEventHandler(object sender, dtBrwHourRowChangeEvent e);
        
        public delegate void dtBrwHourUserRowChangeEventHandler(object sender, dtBrwHourUserRowChangeEvent e);

        public delegate void dtSumBwhPCRowChangeEventHandler(object sender, dtSumBwhPCRowChangeEvent e);
        
        public delegate void dtSumBwhUserRowChangeEventHandler(object sender, dtSumBwhUserRowChangeEvent e);
    }
}

#pragma warning restore 1591

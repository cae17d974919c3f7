namespace CalreLix.Reports {
    
    
    public partial class dsReport : global::System.Data.DataSet {
        public partial class dtBwhTotSumUserRow : global::System.Data.DataRow {
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long TOTAL_BYTES {
                get {
                    try {
                        return ((long)(this[this.tabledtBwhTotSumUser.TOTAL_BYTESColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'TOTAL_BYTES\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.TOTAL_BYTESColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtBwhTotSumUser.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'dtBwhTotSumUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtBwhTotSumUser.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPIDNull() {
                return this.IsNull(this.tabledtBwhTotSumUser.USERGROUPIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPIDNull() {
                this[this.tabledtBwhTotSumUser.USERGROUPIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGROUPPARENTNull() {
                return this.IsNull(this.tabledtBwhTotSumUser.GROUPPARENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGROUPPARENTNull() {
                this[this.tabledtBwhTotSumUser.GROUPPARENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tabledtBwhTotSumUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tabledtBwhTotSumUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtBwhTotSumUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtBwhTotSumUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtBwhTotSumUser.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtBwhTotSumUser.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRECEIVE_BYTESNull() {
                return this.IsNull(this.tabledtBwhTotSumUser.RECEIVE_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRECEIVE_BYTESNull() {
                this[this.tabledtBwhTotSumUser.RECEIVE_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSTARTTIMENull() {
                return this.IsNull(this.tabledtBwhTotSumUser.STARTTIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSTARTTIMENull() {
                this[this.tabledtBwhTotSumUser.STARTTIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLASTUPDATEDNull() {
                return this.IsNull(this.tabledtBwhTotSumUser.LASTUPDATEDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLASTUPDATEDNull() {
                this[this.tabledtBwhTotSumUser.LASTUPDATEDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSENT_BYTESNull() {
                return this.IsNull(this.tabledtBwhTotSumUser.SENT_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSENT_BYTESNull() {
                this[this.tabledtBwhTotSumUser.SENT_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTOTAL_BYTESNull() {
                return this.IsNull(this.tabledtBwhTotSumUser.TOTAL_BYTESColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTOTAL_BYTESNull() {
                this[this.tabledtBwhTotSumUser.TOTAL_BYTESColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtBwhTotSumUser.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtBwhTotSumUser.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtCategoryPCRow : global::System.Data.DataRow {
            private dtCategoryPCDataTable tabledtCategoryPC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtCategoryPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtCategoryPC = ((dtCategoryPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GROUPPARENT {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryPC.GROUPPARENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GROUPPARENT\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.GROUPPARENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryPC.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string URL {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryPC.URLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'URL\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.URLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime VISITEDTIME {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtCategoryPC.VISITEDTIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISITEDTIME\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.VISITEDTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SESSIONPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtCategoryPC.SESSIONPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SESSIONPERIOD\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.SESSIONPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DISPLAY_IDLE_TIME {
                get {
                    try {
                        return ((int)(this[this.tabledtCategoryPC.DISPLAY_IDLE_TIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISPLAY_IDLE_TIME\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.DISPLAY_IDLE_TIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryPC.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVEPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtCategoryPC.ACTIVEPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVEPERIOD\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.ACTIVEPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CATEGORY_NAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryPC.CATEGORY_NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CATEGORY_NAME\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.CATEGORY_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BLOCK_STATUS {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryPC.BLOCK_STATUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BLOCK_STATUS\' in table \'dtCategoryPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryPC.BLOCK_STATUSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGROUPPARENTNull() {
                return this.IsNull(this.tabledtCategoryPC.GROUPPARENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGROUPPARENTNull() {
                this[this.tabledtCategoryPC.GROUPPARENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tabledtCategoryPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tabledtCategoryPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtCategoryPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtCategoryPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtCategoryPC.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtCategoryPC.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsURLNull() {
                return this.IsNull(this.tabledtCategoryPC.URLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetURLNull() {
                this[this.tabledtCategoryPC.URLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVISITEDTIMENull() {
                return this.IsNull(this.tabledtCategoryPC.VISITEDTIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVISITEDTIMENull() {
                this[this.tabledtCategoryPC.VISITEDTIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSESSIONPERIODNull() {
                return this.IsNull(this.tabledtCategoryPC.SESSIONPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSESSIONPERIODNull() {
                this[this.tabledtCategoryPC.SESSIONPERIODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISPLAY_IDLE_TIMENull() {
                return this.IsNull(this.tabledtCategoryPC.DISPLAY_IDLE_TIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISPLAY_IDLE_TIMENull() {
                this[this.tabledtCategoryPC.DISPLAY_IDLE_TIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtCategoryPC.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtCategoryPC.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVEPERIODNull() {
                return this.IsNull(this.tabledtCategoryPC.ACTIVEPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVEPERIODNull() {
                this[this.tabledtCategoryPC.ACTIVEPERIODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCATEGORY_NAMENull() {
                return this.IsNull(this.tabledtCategoryPC.CATEGORY_NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCATEGORY_NAMENull() {
                this[this.tabledtCategoryPC.CATEGORY_NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBLOCK_STATUSNull() {
                return this.IsNull(this.tabledtCategoryPC.BLOCK_STATUSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBLOCK_STATUSNull() {
                this[this.tabledtCategoryPC.BLOCK_STATUSColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtCategoryUserRow : global::System.Data.DataRow {
            private dtCategoryUserDataTable tabledtCategoryUser;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtCategoryUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtCategoryUser = ((dtCategoryUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GROUPPARENT {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryUser.GROUPPARENTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'GROUPPARENT\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.GROUPPARENTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryUser.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string URL {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryUser.URLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'URL\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.URLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime VISITEDTIME {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtCategoryUser.VISITEDTIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISITEDTIME\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.VISITEDTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SESSIONPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtCategoryUser.SESSIONPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SESSIONPERIOD\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.SESSIONPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int DISPLAY_IDLE_TIME {
                get {
                    try {
                        return ((int)(this[this.tabledtCategoryUser.DISPLAY_IDLE_TIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DISPLAY_IDLE_TIME\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.DISPLAY_IDLE_TIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryUser.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVEPERIOD {
                get {
                    try {
                        return ((long)(this[this.tabledtCategoryUser.ACTIVEPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVEPERIOD\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.ACTIVEPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string CATEGORY_NAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryUser.CATEGORY_NAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CATEGORY_NAME\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.CATEGORY_NAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string BLOCK_STATUS {
                get {
                    try {
                        return ((string)(this[this.tabledtCategoryUser.BLOCK_STATUSColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'BLOCK_STATUS\' in table \'dtCategoryUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtCategoryUser.BLOCK_STATUSColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGROUPPARENTNull() {
                return this.IsNull(this.tabledtCategoryUser.GROUPPARENTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGROUPPARENTNull() {
                this[this.tabledtCategoryUser.GROUPPARENTColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tabledtCategoryUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tabledtCategoryUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtCategoryUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtCategoryUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtCategoryUser.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtCategoryUser.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsURLNull() {
                return this.IsNull(this.tabledtCategoryUser.URLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetURLNull() {
                this[this.tabledtCategoryUser.URLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVISITEDTIMENull() {
                return this.IsNull(this.tabledtCategoryUser.VISITEDTIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVISITEDTIMENull() {
                this[this.tabledtCategoryUser.VISITEDTIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSESSIONPERIODNull() {
                return this.IsNull(this.tabledtCategoryUser.SESSIONPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSESSIONPERIODNull() {
                this[this.tabledtCategoryUser.SESSIONPERIODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDISPLAY_IDLE_TIMENull() {
                return this.IsNull(this.tabledtCategoryUser.DISPLAY_IDLE_TIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDISPLAY_IDLE_TIMENull() {
                this[this.tabledtCategoryUser.DISPLAY_IDLE_TIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tabledtCategoryUser.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tabledtCategoryUser.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVEPERIODNull() {
                return this.IsNull(this.tabledtCategoryUser.ACTIVEPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVEPERIODNull() {
                this[this.tabledtCategoryUser.ACTIVEPERIODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCATEGORY_NAMENull() {
                return this.IsNull(this.tabledtCategoryUser.CATEGORY_NAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCATEGORY_NAMENull() {
                this[this.tabledtCategoryUser.CATEGORY_NAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBLOCK_STATUSNull() {
                return this.IsNull(this.tabledtCategoryUser.BLOCK_STATUSColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBLOCK_STATUSNull() {
                this[this.tabledtCategoryUser.BLOCK_STATUSColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class dtCategorySummaryRow : global::System.Data.DataRow {
            private dtCategorySummaryDataTable tabledtCategorySummary;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtCategorySummaryRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtCategorySummary = ((dtCategorySummaryDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int COMPUTERGROUPID {
                get {
                    try {
                        return ((int)(this[this.tabledtCategorySummary.COMPUTERGROUPIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPID\' in table \'dtCategorySummary\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummary.COMPUTERGROUPIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategorySummary.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'dtCategorySummary\' is DBNu" +
                                "ll.", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummary.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtCategorySummary.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtCategorySummary\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tabledtCategorySummary.COMPUTERNAMEColumn] = value;
                }
            }
        }
    }
}
#pragma warning restore 1591

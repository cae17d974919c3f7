namespace CalreLix.Reports {
    using System;

    public partial class dsReport : global::System.Data.DataSet {
        public partial class dtSpcAppPCRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPNAMENull() {
                return this.IsNull(this.tabledtSpcAppPC.APPNAMEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPNAMENull() {
                this[this.tabledtSpcAppPC.APPNAMEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCAPPLDESCNull() {
                return this.IsNull(this.tabledtSpcAppPC.CAPPLDESCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCAPPLDESCNull() {
                this[this.tabledtSpcAppPC.CAPPLDESCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPDESCNull() {
                return this.IsNull(this.tabledtSpcAppPC.APPDESCColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPDESCNull() {
                this[this.tabledtSpcAppPC.APPDESCColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPDATENull() {
                return this.IsNull(this.tabledtSpcAppPC.APPDATEColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPDATENull() {
                this[this.tabledtSpcAppPC.APPDATEColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVEPERIODNull() {
                return this.IsNull(this.tabledtSpcAppPC.ACTIVEPERIODColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVEPERIODNull() {
                this[this.tabledtSpcAppPC.ACTIVEPERIODColumn] = global::System.Convert.DBNull;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBLOCKEDSTATUSNull() {
                return this.IsNull(this.tabledtSpcAppPC.BLOCKEDSTATUSColumn);
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBLOCKEDSTATUSNull() {
                this[this.tabledtSpcAppPC.BLOCKEDSTATUSColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtGraphAppPCRow : global::System.Data.DataRow {
            
            private dtGraphAppPCDataTable tabledtGraphAppPC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtGraphAppPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtGraphAppPC = ((dtGraphAppPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERID {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppPC.COMPUTERIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERID\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.COMPUTERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppPC.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppPC.COMPUTERALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERALIAS\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.COMPUTERALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime APPLDATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtGraphAppPC.APPLDATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLDATE\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.APPLDATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan APPLHOUR {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tabledtGraphAppPC.APPLHOURColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLHOUR\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.APPLHOURColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppPC.APPLNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLNAME\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.APPLNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppPC.APPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLDESC\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.APPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVETIME {
                get {
                    try {
                        return ((long)(this[this.tabledtGraphAppPC.ACTIVETIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVETIME\' in table \'dtGraphAppPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppPC.ACTIVETIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tabledtGraphAppPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tabledtGraphAppPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtGraphAppPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtGraphAppPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERIDNull() {
                return this.IsNull(this.tabledtGraphAppPC.COMPUTERIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERIDNull() {
                this[this.tabledtGraphAppPC.COMPUTERIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtGraphAppPC.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtGraphAppPC.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERALIASNull() {
                return this.IsNull(this.tabledtGraphAppPC.COMPUTERALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERALIASNull() {
                this[this.tabledtGraphAppPC.COMPUTERALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLDATENull() {
                return this.IsNull(this.tabledtGraphAppPC.APPLDATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLDATENull() {
                this[this.tabledtGraphAppPC.APPLDATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLHOURNull() {
                return this.IsNull(this.tabledtGraphAppPC.APPLHOURColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLHOURNull() {
                this[this.tabledtGraphAppPC.APPLHOURColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLNAMENull() {
                return this.IsNull(this.tabledtGraphAppPC.APPLNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLNAMENull() {
                this[this.tabledtGraphAppPC.APPLNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLDESCNull() {
                return this.IsNull(this.tabledtGraphAppPC.APPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLDESCNull() {
                this[this.tabledtGraphAppPC.APPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVETIMENull() {
                return this.IsNull(this.tabledtGraphAppPC.ACTIVETIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVETIMENull() {
                this[this.tabledtGraphAppPC.ACTIVETIMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class dtGraphAppUserRow : global::System.Data.DataRow {
            
            private dtGraphAppUserDataTable tabledtGraphAppUser;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal dtGraphAppUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tabledtGraphAppUser = ((dtGraphAppUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERID {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppUser.USERIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERID\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.USERIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppUser.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERALIAS {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppUser.COMPUTERALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERALIAS\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.COMPUTERALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime APPLDATE {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tabledtGraphAppUser.APPLDATEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLDATE\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.APPLDATEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.TimeSpan APPLHOUR {
                get {
                    try {
                        return ((global::System.TimeSpan)(this[this.tabledtGraphAppUser.APPLHOURColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLHOUR\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.APPLHOURColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLNAME {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppUser.APPLNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLNAME\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.APPLNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string APPLDESC {
                get {
                    try {
                        return ((string)(this[this.tabledtGraphAppUser.APPLDESCColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'APPLDESC\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.APPLDESCColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVETIME {
                get {
                    try {
                        return ((long)(this[this.tabledtGraphAppUser.ACTIVETIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVETIME\' in table \'dtGraphAppUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabledtGraphAppUser.ACTIVETIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tabledtGraphAppUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tabledtGraphAppUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tabledtGraphAppUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tabledtGraphAppUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERIDNull() {
                return this.IsNull(this.tabledtGraphAppUser.USERIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERIDNull() {
                this[this.tabledtGraphAppUser.USERIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tabledtGraphAppUser.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tabledtGraphAppUser.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERALIASNull() {
                return this.IsNull(this.tabledtGraphAppUser.COMPUTERALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERALIASNull() {
                this[this.tabledtGraphAppUser.COMPUTERALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLDATENull() {
                return this.IsNull(this.tabledtGraphAppUser.APPLDATEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLDATENull() {
                this[this.tabledtGraphAppUser.APPLDATEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLHOURNull() {
                return this.IsNull(this.tabledtGraphAppUser.APPLHOURColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLHOURNull() {
                this[this.tabledtGraphAppUser.APPLHOURColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLNAMENull() {
                return this.IsNull(this.tabledtGraphAppUser.APPLNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLNAMENull() {
                this[this.tabledtGraphAppUser.APPLNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAPPLDESCNull() {
                return this.IsNull(this.tabledtGraphAppUser.APPLDESCColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAPPLDESCNull() {
                this[this.tabledtGraphAppUser.APPLDESCColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVETIMENull() {
                return this.IsNull(this.tabledtGraphAppUser.ACTIVETIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVETIMENull() {
                this[this.tabledtGraphAppUser.ACTIVETIMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class KeyworsdbyhitsPCRow : global::System.Data.DataRow {
            
            private KeyworsdbyhitsPCDataTable tableKeyworsdbyhitsPC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal KeyworsdbyhitsPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableKeyworsdbyhitsPC = ((KeyworsdbyhitsPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeyworsdbyhitsPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'KeyworsdbyhitsPC\' is DBNull." +
                                "", e);
                    }
                }
                set {
                    this[this.tableKeyworsdbyhitsPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeyworsdbyhitsPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'KeyworsdbyhitsPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworsdbyhitsPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tableKeyworsdbyhitsPC.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'KeyworsdbyhitsPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworsdbyhitsPC.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string KEYWORD {
                get {
                    try {
                        return ((string)(this[this.tableKeyworsdbyhitsPC.KEYWORDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KEYWORD\' in table \'KeyworsdbyhitsPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworsdbyhitsPC.KEYWORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UPPERKEYWORD {
                get {
                    try {
                        return ((string)(this[this.tableKeyworsdbyhitsPC.UPPERKEYWORDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UPPERKEYWORD\' in table \'KeyworsdbyhitsPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworsdbyhitsPC.UPPERKEYWORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOMAINNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeyworsdbyhitsPC.DOMAINNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOMAINNAME\' in table \'KeyworsdbyhitsPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworsdbyhitsPC.DOMAINNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long URLCOUNT {
                get {
                    try {
                        return ((long)(this[this.tableKeyworsdbyhitsPC.URLCOUNTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'URLCOUNT\' in table \'KeyworsdbyhitsPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworsdbyhitsPC.URLCOUNTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tableKeyworsdbyhitsPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tableKeyworsdbyhitsPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tableKeyworsdbyhitsPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tableKeyworsdbyhitsPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tableKeyworsdbyhitsPC.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tableKeyworsdbyhitsPC.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKEYWORDNull() {
                return this.IsNull(this.tableKeyworsdbyhitsPC.KEYWORDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKEYWORDNull() {
                this[this.tableKeyworsdbyhitsPC.KEYWORDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUPPERKEYWORDNull() {
                return this.IsNull(this.tableKeyworsdbyhitsPC.UPPERKEYWORDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUPPERKEYWORDNull() {
                this[this.tableKeyworsdbyhitsPC.UPPERKEYWORDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOMAINNAMENull() {
                return this.IsNull(this.tableKeyworsdbyhitsPC.DOMAINNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOMAINNAMENull() {
                this[this.tableKeyworsdbyhitsPC.DOMAINNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsURLCOUNTNull() {
                return this.IsNull(this.tableKeyworsdbyhitsPC.URLCOUNTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetURLCOUNTNull() {
                this[this.tableKeyworsdbyhitsPC.URLCOUNTColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class KeywordPCRow : global::System.Data.DataRow {
            
            private KeywordPCDataTable tableKeywordPC;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal KeywordPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableKeywordPC = ((KeywordPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeywordPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'KeywordPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeywordPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'KeywordPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tableKeywordPC.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'KeywordPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordPC.COMPUTER_ALIASColumn] = value;
                }
            }
        }
    }
}

#pragma warning restore 1591

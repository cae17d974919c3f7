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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class dsReport : global::System.Data.DataSet {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class KeywordPCRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string KEYWORD {
                get {
                    try {
                        return ((string)(this[this.tableKeywordPC.KEYWORDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KEYWORD\' in table \'KeywordPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordPC.KEYWORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UPPERKEYWORD {
                get {
                    try {
                        return ((string)(this[this.tableKeywordPC.UPPERKEYWORDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UPPERKEYWORD\' in table \'KeywordPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordPC.UPPERKEYWORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOMAINURL {
                get {
                    try {
                        return ((string)(this[this.tableKeywordPC.DOMAINURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOMAINURL\' in table \'KeywordPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordPC.DOMAINURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime VISITEDTIME {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableKeywordPC.VISITEDTIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISITEDTIME\' in table \'KeywordPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordPC.VISITEDTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tableKeywordPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tableKeywordPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tableKeywordPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tableKeywordPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tableKeywordPC.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tableKeywordPC.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKEYWORDNull() {
                return this.IsNull(this.tableKeywordPC.KEYWORDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKEYWORDNull() {
                this[this.tableKeywordPC.KEYWORDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUPPERKEYWORDNull() {
                return this.IsNull(this.tableKeywordPC.UPPERKEYWORDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUPPERKEYWORDNull() {
                this[this.tableKeywordPC.UPPERKEYWORDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOMAINURLNull() {
                return this.IsNull(this.tableKeywordPC.DOMAINURLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOMAINURLNull() {
                this[this.tableKeywordPC.DOMAINURLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVISITEDTIMENull() {
                return this.IsNull(this.tableKeywordPC.VISITEDTIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVISITEDTIMENull() {
                this[this.tableKeywordPC.VISITEDTIMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class SpecificsocialPCRow : global::System.Data.DataRow {
            
            private SpecificsocialPCDataTable tableSpecificsocialPC;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SpecificsocialPCRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSpecificsocialPC = ((SpecificsocialPCDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialPC.COMPUTERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERGROUPNAME\' in table \'SpecificsocialPC\' is DBNull" +
                                ".", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialPC.COMPUTERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTERNAME {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialPC.COMPUTERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTERNAME\' in table \'SpecificsocialPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialPC.COMPUTERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialPC.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'SpecificsocialPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialPC.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string COMPUTER_ALIAS {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialPC.COMPUTER_ALIASColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'COMPUTER_ALIAS\' in table \'SpecificsocialPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialPC.COMPUTER_ALIASColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string URL {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialPC.URLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'URL\' in table \'SpecificsocialPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialPC.URLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOMAINURL {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialPC.DOMAINURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOMAINURL\' in table \'SpecificsocialPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialPC.DOMAINURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime VISITEDTIME {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSpecificsocialPC.VISITEDTIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISITEDTIME\' in table \'SpecificsocialPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialPC.VISITEDTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SESSIONPERIOD {
                get {
                    try {
                        return ((long)(this[this.tableSpecificsocialPC.SESSIONPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SESSIONPERIOD\' in table \'SpecificsocialPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialPC.SESSIONPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVETIME {
                get {
                    try {
                        return ((long)(this[this.tableSpecificsocialPC.ACTIVETIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVETIME\' in table \'SpecificsocialPC\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialPC.ACTIVETIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERGROUPNAMENull() {
                return this.IsNull(this.tableSpecificsocialPC.COMPUTERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERGROUPNAMENull() {
                this[this.tableSpecificsocialPC.COMPUTERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTERNAMENull() {
                return this.IsNull(this.tableSpecificsocialPC.COMPUTERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTERNAMENull() {
                this[this.tableSpecificsocialPC.COMPUTERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tableSpecificsocialPC.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tableSpecificsocialPC.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCOMPUTER_ALIASNull() {
                return this.IsNull(this.tableSpecificsocialPC.COMPUTER_ALIASColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCOMPUTER_ALIASNull() {
                this[this.tableSpecificsocialPC.COMPUTER_ALIASColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsURLNull() {
                return this.IsNull(this.tableSpecificsocialPC.URLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetURLNull() {
                this[this.tableSpecificsocialPC.URLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOMAINURLNull() {
                return this.IsNull(this.tableSpecificsocialPC.DOMAINURLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOMAINURLNull() {
                this[this.tableSpecificsocialPC.DOMAINURLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVISITEDTIMENull() {
                return this.IsNull(this.tableSpecificsocialPC.VISITEDTIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVISITEDTIMENull() {
                this[this.tableSpecificsocialPC.VISITEDTIMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSESSIONPERIODNull() {
                return this.IsNull(this.tableSpecificsocialPC.SESSIONPERIODColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSESSIONPERIODNull() {
                this[this.tableSpecificsocialPC.SESSIONPERIODColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsACTIVETIMENull() {
                return this.IsNull(this.tableSpecificsocialPC.ACTIVETIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetACTIVETIMENull() {
                this[this.tableSpecificsocialPC.ACTIVETIMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class KeyworduserRow : global::System.Data.DataRow {
            
            private KeyworduserDataTable tableKeyworduser;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal KeyworduserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableKeyworduser = ((KeyworduserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeyworduser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'Keyworduser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworduser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeyworduser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'Keyworduser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworduser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string KEYWORD {
                get {
                    try {
                        return ((string)(this[this.tableKeyworduser.KEYWORDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KEYWORD\' in table \'Keyworduser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworduser.KEYWORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UPPERKEYWORD {
                get {
                    try {
                        return ((string)(this[this.tableKeyworduser.UPPERKEYWORDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UPPERKEYWORD\' in table \'Keyworduser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworduser.UPPERKEYWORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOMAINURL {
                get {
                    try {
                        return ((string)(this[this.tableKeyworduser.DOMAINURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOMAINURL\' in table \'Keyworduser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworduser.DOMAINURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime VISITEDTIME {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableKeyworduser.VISITEDTIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISITEDTIME\' in table \'Keyworduser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeyworduser.VISITEDTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tableKeyworduser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tableKeyworduser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tableKeyworduser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tableKeyworduser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKEYWORDNull() {
                return this.IsNull(this.tableKeyworduser.KEYWORDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKEYWORDNull() {
                this[this.tableKeyworduser.KEYWORDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUPPERKEYWORDNull() {
                return this.IsNull(this.tableKeyworduser.UPPERKEYWORDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUPPERKEYWORDNull() {
                this[this.tableKeyworduser.UPPERKEYWORDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOMAINURLNull() {
                return this.IsNull(this.tableKeyworduser.DOMAINURLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOMAINURLNull() {
                this[this.tableKeyworduser.DOMAINURLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsVISITEDTIMENull() {
                return this.IsNull(this.tableKeyworduser.VISITEDTIMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetVISITEDTIMENull() {
                this[this.tableKeyworduser.VISITEDTIMEColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class KeywordsbyhitsUserRow : global::System.Data.DataRow {
            
            private KeywordsbyhitsUserDataTable tableKeywordsbyhitsUser;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal KeywordsbyhitsUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableKeywordsbyhitsUser = ((KeywordsbyhitsUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeywordsbyhitsUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'KeywordsbyhitsUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordsbyhitsUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeywordsbyhitsUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'KeywordsbyhitsUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordsbyhitsUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string KEYWORD {
                get {
                    try {
                        return ((string)(this[this.tableKeywordsbyhitsUser.KEYWORDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'KEYWORD\' in table \'KeywordsbyhitsUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordsbyhitsUser.KEYWORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string UPPERKEYWORD {
                get {
                    try {
                        return ((string)(this[this.tableKeywordsbyhitsUser.UPPERKEYWORDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'UPPERKEYWORD\' in table \'KeywordsbyhitsUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordsbyhitsUser.UPPERKEYWORDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOMAINNAME {
                get {
                    try {
                        return ((string)(this[this.tableKeywordsbyhitsUser.DOMAINNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOMAINNAME\' in table \'KeywordsbyhitsUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordsbyhitsUser.DOMAINNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long URLCOUNT {
                get {
                    try {
                        return ((long)(this[this.tableKeywordsbyhitsUser.URLCOUNTColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'URLCOUNT\' in table \'KeywordsbyhitsUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableKeywordsbyhitsUser.URLCOUNTColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tableKeywordsbyhitsUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tableKeywordsbyhitsUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tableKeywordsbyhitsUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tableKeywordsbyhitsUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsKEYWORDNull() {
                return this.IsNull(this.tableKeywordsbyhitsUser.KEYWORDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetKEYWORDNull() {
                this[this.tableKeywordsbyhitsUser.KEYWORDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUPPERKEYWORDNull() {
                return this.IsNull(this.tableKeywordsbyhitsUser.UPPERKEYWORDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUPPERKEYWORDNull() {
                this[this.tableKeywordsbyhitsUser.UPPERKEYWORDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOMAINNAMENull() {
                return this.IsNull(this.tableKeywordsbyhitsUser.DOMAINNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOMAINNAMENull() {
                this[this.tableKeywordsbyhitsUser.DOMAINNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsURLCOUNTNull() {
                return this.IsNull(this.tableKeywordsbyhitsUser.URLCOUNTColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetURLCOUNTNull() {
                this[this.tableKeywordsbyhitsUser.URLCOUNTColumn] = global::System.Convert.DBNull;
            }
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class SpecificsocialUserRow : global::System.Data.DataRow {
            
            private SpecificsocialUserDataTable tableSpecificsocialUser;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal SpecificsocialUserRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableSpecificsocialUser = ((SpecificsocialUserDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERGROUPNAME {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialUser.USERGROUPNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERGROUPNAME\' in table \'SpecificsocialUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialUser.USERGROUPNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string USERNAME {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialUser.USERNAMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'USERNAME\' in table \'SpecificsocialUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialUser.USERNAMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string URL {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialUser.URLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'URL\' in table \'SpecificsocialUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialUser.URLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string DOMAINURL {
                get {
                    try {
                        return ((string)(this[this.tableSpecificsocialUser.DOMAINURLColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'DOMAINURL\' in table \'SpecificsocialUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialUser.DOMAINURLColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime VISITEDTIME {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableSpecificsocialUser.VISITEDTIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'VISITEDTIME\' in table \'SpecificsocialUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialUser.VISITEDTIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long SESSIONPERIOD {
                get {
                    try {
                        return ((long)(this[this.tableSpecificsocialUser.SESSIONPERIODColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'SESSIONPERIOD\' in table \'SpecificsocialUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialUser.SESSIONPERIODColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public long ACTIVETIME {
                get {
                    try {
                        return ((long)(this[this.tableSpecificsocialUser.ACTIVETIMEColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'ACTIVETIME\' in table \'SpecificsocialUser\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableSpecificsocialUser.ACTIVETIMEColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERGROUPNAMENull() {
                return this.IsNull(this.tableSpecificsocialUser.USERGROUPNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERGROUPNAMENull() {
                this[this.tableSpecificsocialUser.USERGROUPNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUSERNAMENull() {
                return this.IsNull(this.tableSpecificsocialUser.USERNAMEColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUSERNAMENull() {
                this[this.tableSpecificsocialUser.USERNAMEColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsURLNull() {
                return this.IsNull(this.tableSpecificsocialUser.URLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetURLNull() {
                this[this.tableSpecificsocialUser.URLColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDOMAINURLNull() {
                return this.IsNull(this.tableSpecificsocialUser.DOMAINURLColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDOMAINURLNull() {
                this[this.tableSpecificsocialUser.DOMAINURLColumn] = global::System.Convert.DBNull;
            }
        }
    }
}

#pragma warning restore 1591

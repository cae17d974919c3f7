namespace CalreLix.Reports {
    using System;
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class dsReport : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["dtBrwDay"] != null)) {
                    base.Tables.Add(new dtBrwDayDataTable(ds.Tables["dtBrwDay"]));
                }
                if ((ds.Tables["dtBrwHourUser"] != null)) {
                    base.Tables.Add(new dtBrwHourUserDataTable(ds.Tables["dtBrwHourUser"]));
                }
                if ((ds.Tables["dtBrwHour"] != null)) {
                    base.Tables.Add(new dtBrwHourDataTable(ds.Tables["dtBrwHour"]));
                }
                if ((ds.Tables["dtAllBwhPC"] != null)) {
                    base.Tables.Add(new dtAllBwhPCDataTable(ds.Tables["dtAllBwhPC"]));
                }
                if ((ds.Tables["dtAllBwhUser"] != null)) {
                    base.Tables.Add(new dtAllBwhUserDataTable(ds.Tables["dtAllBwhUser"]));
                }
                if ((ds.Tables["dtSumBwhUser"] != null)) {
                    base.Tables.Add(new dtSumBwhUserDataTable(ds.Tables["dtSumBwhUser"]));
                }
                if ((ds.Tables["dtSumBwhPC"] != null)) {
                    base.Tables.Add(new dtSumBwhPCDataTable(ds.Tables["dtSumBwhPC"]));
                }
                if ((ds.Tables["dtBrwDayUser"] != null)) {
                    base.Tables.Add(new dtBrwDayUserDataTable(ds.Tables["dtBrwDayUser"]));
                }
                if ((ds.Tables["dtBwhTotSumPC"] != null)) {
                    base.Tables.Add(new dtBwhTotSumPCDataTable(ds.Tables["dtBwhTotSumPC"]));
                }
                if ((ds.Tables["dtBwhTotSumUser"] != null)) {
                    base.Tables.Add(new dtBwhTotSumUserDataTable(ds.Tables["dtBwhTotSumUser"]));
                }
                if ((ds.Tables["dtCategoryPC"] != null)) {
                    base.Tables.Add(new dtCategoryPCDataTable(ds.Tables["dtCategoryPC"]));
                }
                if ((ds.Tables["dtCategoryUser"] != null)) {
                    base.Tables.Add(new dtCategoryUserDataTable(ds.Tables["dtCategoryUser"]));
                }
                if ((ds.Tables["dtCategorySummary"] != null)) {
                    base.Tables.Add(new dtCategorySummaryDataTable(ds.Tables["dtCategorySummary"]));
                }
                if ((ds.Tables["dtCategorySummaryUser"] != null)) {
                    base.Tables.Add(new dtCategorySummaryUserDataTable(ds.Tables["dtCategorySummaryUser"]));
                }
                if ((ds.Tables["dtLOGO"] != null)) {
                    base.Tables.Add(new dtLOGODataTable(ds.Tables["dtLOGO"]));
                }
                if ((ds.Tables["dtLOGO1"] != null)) {
                    base.Tables.Add(new dtLOGO1DataTable(ds.Tables["dtLOGO1"]));
                }
                if ((ds.Tables["dtApplSummaryPC"] != null)) {
                    base.Tables.Add(new dtApplSummaryPCDataTable(ds.Tables["dtApplSummaryPC"]));
                }
                if ((ds.Tables["dtApplSummaryUser"] != null)) {
                    base.Tables.Add(new dtApplSummaryUserDataTable(ds.Tables["dtApplSummaryUser"]));
                }
                if ((ds.Tables["TopNAppPC"] != null)) {
                    base.Tables.Add(new TopNAppPCDataTable(ds.Tables["TopNAppPC"]));
                }
                if ((ds.Tables["TopNAppUser"] != null)) {
                    base.Tables.Add(new TopNAppUserDataTable(ds.Tables["TopNAppUser"]));
                }
                if ((ds.Tables["dtSpcAppUser"] != null)) {
                    base.Tables.Add(new dtSpcAppUserDataTable(ds.Tables["dtSpcAppUser"]));
                }
                if ((ds.Tables["dtSpcAppPC"] != null)) {
                    base.Tables.Add(new dtSpcAppPCDataTable(ds.Tables["dtSpcAppPC"]));
                }
                if ((ds.Tables["dtGraphAppPC"] != null)) {
                    base.Tables.Add(new dtGraphAppPCDataTable(ds.Tables["dtGraphAppPC"]));
                }
                if ((ds.Tables["dtGraphAppUser"] != null)) {
                    base.Tables.Add(new dtGraphAppUserDataTable(ds.Tables["dtGraphAppUser"]));
                }
                if ((ds.Tables["KeyworsdbyhitsPC"] != null)) {
                    base.Tables.Add(new KeyworsdbyhitsPCDataTable(ds.Tables["KeyworsdbyhitsPC"]));
                }
                if ((ds.Tables["KeywordPC"] != null)) {
                    base.Tables.Add(new KeywordPCDataTable(ds.Tables["KeywordPC"]));
                }
                if ((ds.Tables["SpecificsocialPC"] != null)) {
                    base.Tables.Add(new SpecificsocialPCDataTable(ds.Tables["SpecificsocialPC"]));
                }
                if ((ds.Tables["Keyworduser"] != null)) {
                    base.Tables.Add(new KeyworduserDataTable(ds.Tables["Keyworduser"]));
                }
                if ((ds.Tables["KeywordsbyhitsUser"] != null)) {
                    base.Tables.Add(new KeywordsbyhitsUserDataTable(ds.Tables["KeywordsbyhitsUser"]));
                }
                if ((ds.Tables["SpecificsocialUser"] != null)) {
                    base.Tables.Add(new SpecificsocialUserDataTable(ds.Tables["SpecificsocialUser"]));
                }
                if ((ds.Tables["dtempprodPC"] != null)) {
                    base.Tables.Add(new dtempprodPCDataTable(ds.Tables["dtempprodPC"]));
                }
                if ((ds.Tables["dtempprodUser"] != null)) {
                    base.Tables.Add(new dtempprodUserDataTable(ds.Tables["dtempprodUser"]));
                }
                if ((ds.Tables["dtSpcCtrptPC"] != null)) {
                    base.Tables.Add(new dtSpcCtrptPCDataTable(ds.Tables["dtSpcCtrptPC"]));
                }
                if ((ds.Tables["dtTopNDomainBTPC"] != null)) {
                    base.Tables.Add(new dtTopNDomainBTPCDataTable(ds.Tables["dtTopNDomainBTPC"]));
                }
                if ((ds.Tables["dtTopNDomainBTUser"] != null)) {
                    base.Tables.Add(new dtTopNDomainBTUserDataTable(ds.Tables["dtTopNDomainBTUser"]));
                }
                if ((ds.Tables["TopNCategorySummaryPC"] != null)) {
                    base.Tables.Add(new TopNCategorySummaryPCDataTable(ds.Tables["TopNCategorySummaryPC"]));
                }
                if ((ds.Tables["TopNCategorySummaryUser"] != null)) {
                    base.Tables.Add(new TopNCategorySummaryUserDataTable(ds.Tables["TopNCategorySummaryUser"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tabledtBrwDay = ((dtBrwDayDataTable)(base.Tables["dtBrwDay"]));
            if ((initTable == true)) {
                if ((this.tabledtBrwDay != null)) {
                    this.tabledtBrwDay.InitVars();
                }
            }
            this.tabledtBrwHourUser = ((dtBrwHourUserDataTable)(base.Tables["dtBrwHourUser"]));
            if ((initTable == true)) {
                if ((this.tabledtBrwHourUser != null)) {
                    this.tabledtBrwHourUser.InitVars();
                }
            }
            this.tabledtBrwHour = ((dtBrwHourDataTable)(base.Tables["dtBrwHour"]));
            if ((initTable == true)) {
                if ((this.tabledtBrwHour != null)) {
                    this.tabledtBrwHour.InitVars();
                }
            }
            this.tabledtAllBwhPC = ((dtAllBwhPCDataTable)(base.Tables["dtAllBwhPC"]));
            if ((initTable == true)) {
                if ((this.tabledtAllBwhPC != null)) {
                    this.tabledtAllBwhPC.InitVars();
                }
            }
            this.tabledtAllBwhUser = ((dtAllBwhUserDataTable)(base.Tables["dtAllBwhUser"]));
            if ((initTable == true)) {
                if ((this.tabledtAllBwhUser != null)) {
                    this.tabledtAllBwhUser.InitVars();
                }
            }
            this.tabledtSumBwhUser = ((dtSumBwhUserDataTable)(base.Tables["dtSumBwhUser"]));
            if ((initTable == true)) {
                if ((this.tabledtSumBwhUser != null)) {
                    this.tabledtSumBwhUser.InitVars();
                }
            }
            this.tabledtSumBwhPC = ((dtSumBwhPCDataTable)(base.Tables["dtSumBwhPC"]));
            if ((initTable == true)) {
                if ((this.tabledtSumBwhPC != null)) {
                    this.tabledtSumBwhPC.InitVars();
                }
            }
            this.tabledtBrwDayUser = ((dtBrwDayUserDataTable)(base.Tables["dtBrwDayUser"]));
            if ((initTable == true)) {
                if ((this.tabledtBrwDayUser != null)) {
                    this.tabledtBrwDayUser.InitVars();
                }
            }
            this.tabledtBwhTotSumPC = ((dtBwhTotSumPCDataTable)(base.Tables["dtBwhTotSumPC"]));
            if ((initTable == true)) {
                if ((this.tabledtBwhTotSumPC != null)) {
                    this.tabledtBwhTotSumPC.InitVars();
                }
            }
            this.tabledtBwhTotSumUser = ((dtBwhTotSumUserDataTable)(base.Tables["dtBwhTotSumUser"]));
            if ((initTable == true)) {
                if ((this.tabledtBwhTotSumUser != null)) {
                    this.tabledtBwhTotSumUser.InitVars();
                }
            }
            this.tabledtCategoryPC = ((dtCategoryPCDataTable)(base.Tables["dtCategoryPC"]));
            if ((initTable == true)) {
                if ((this.tabledtCategoryPC != null)) {
                    this.tabledtCategoryPC.InitVars();
                }
            }
            this.tabledtCategoryUser = ((dtCategoryUserDataTable)(base.Tables["dtCategoryUser"]));
            if ((initTable == true)) {
                if ((this.tabledtCategoryUser != null)) {
                    this.tabledtCategoryUser.InitVars();
                }
            }
            this.tabledtCategorySummary = ((dtCategorySummaryDataTable)(base.Tables["dtCategorySummary"]));
            if ((initTable == true)) {
                if ((this.tabledtCategorySummary != null)) {
                    this.tabledtCategorySummary.InitVars();
                }
            }
            this.tabledtCategorySummaryUser = ((dtCategorySummaryUserDataTable)(base.Tables["dtCategorySummaryUser"]));
            if ((initTable == true)) {
                if ((this.tabledtCategorySummaryUser != null)) {
                    this.tabledtCategorySummaryUser.InitVars();
                }
            }
            this.tabledtLOGO = ((dtLOGODataTable)(base.Tables["dtLOGO"]));
            if ((initTable == true)) {
                if ((this.tabledtLOGO != null)) {
                    this.tabledtLOGO.InitVars();
                }
            }
            this.tabledtLOGO1 = ((dtLOGO1DataTable)(base.Tables["dtLOGO1"]));
            if ((initTable == true)) {
                if ((this.tabledtLOGO1 != null)) {
                    this.tabledtLOGO1.InitVars();
                }
            }
            this.tabledtApplSummaryPC = ((dtApplSummaryPCDataTable)(base.Tables["dtApplSummaryPC"]));
            if ((initTable == true)) {
                if ((this.tabledtApplSummaryPC != null)) {
                    this.tabledtApplSummaryPC.InitVars();
                }
            }
            this.tabledtApplSummaryUser = ((dtApplSummaryUserDataTable)(base.Tables["dtApplSummaryUser"]));
            if ((initTable == true)) {
                if ((this.tabledtApplSummaryUser != null)) {
                    this.tabledtApplSummaryUser.InitVars();
                }
            }
            this.tableTopNAppPC = ((TopNAppPCDataTable)(base.Tables["TopNAppPC"]));
            if ((initTable == true)) {
                if ((this.tableTopNAppPC != null)) {
                    this.tableTopNAppPC.InitVars();
                }
            }
            this.tableTopNAppUser = ((TopNAppUserDataTable)(base.Tables["TopNAppUser"]));
            if ((initTable == true)) {
                if ((this.tableTopNAppUser != null)) {
                    this.tableTopNAppUser.InitVars();
                }
            }
            this.tabledtSpcAppUser = ((dtSpcAppUserDataTable)(base.Tables["dtSpcAppUser"]));
            if ((initTable == true)) {
                if ((this.tabledtSpcAppUser != null)) {
                    this.tabledtSpcAppUser.InitVars();
                }
            }
            this.tabledtSpcAppPC = ((dtSpcAppPCDataTable)(base.Tables["dtSpcAppPC"]));
            if ((initTable == true)) {
                if ((this.tabledtSpcAppPC != null)) {
                    this.tabledtSpcAppPC.InitVars();
                }
            }
            this.tabledtGraphAppPC = ((dtGraphAppPCDataTable)(base.Tables["dtGraphAppPC"]));
            if ((initTable == true)) {
                if ((this.tabledtGraphAppPC != null)) {
                    this.tabledtGraphAppPC.InitVars();
                }
            }
            this.tabledtGraphAppUser = ((dtGraphAppUserDataTable)(base.Tables["dtGraphAppUser"]));
            if ((initTable == true)) {
                if ((this.tabledtGraphAppUser != null)) {
                    this.tabledtGraphAppUser.InitVars();
                }
            }
            this.tableKeyworsdbyhitsPC = ((KeyworsdbyhitsPCDataTable)(base.Tables["KeyworsdbyhitsPC"]));
            if ((initTable == true)) {
                if ((this.tableKeyworsdbyhitsPC != null)) {
                    this.tableKeyworsdbyhitsPC.InitVars();
                }
            }
            this.tableKeywordPC = ((KeywordPCDataTable)(base.Tables["KeywordPC"]));
            if ((initTable == true)) {
                if ((this.tableKeywordPC != null)) {
                    this.tableKeywordPC.InitVars();
                }
            }
            this.tableSpecificsocialPC = ((SpecificsocialPCDataTable)(base.Tables["SpecificsocialPC"]));
            if ((initTable == true)) {
                if ((this.tableSpecificsocialPC != null)) {
                    this.tableSpecificsocialPC.InitVars();
                }
            }
            this.tableKeyworduser = ((KeyworduserDataTable)(base.Tables["Keyworduser"]));
            if ((initTable == true)) {
                if ((this.tableKeyworduser != null)) {
                    this.tableKeyworduser.InitVars();
                }
            }
            this.tableKeywordsbyhitsUser = ((KeywordsbyhitsUserDataTable)(base.Tables["KeywordsbyhitsUser"]));
            if ((initTable == true)) {
                if ((this.tableKeywordsbyhitsUser != null)) {
                    this.tableKeywordsbyhitsUser.InitVars();
                }
            }
            this.tableSpecificsocialUser = ((SpecificsocialUserDataTable)(base.Tables["SpecificsocialUser"]));
            if ((initTable == true)) {
                if ((this.tableSpecificsocialUser != null)) {
                    this.tableSpecificsocialUser.InitVars();
                }
            }
            this.tabledtempprodPC = ((dtempprodPCDataTable)(base.Tables["dtempprodPC"]));
            if ((initTable == true)) {
                if ((this.tabledtempprodPC != null)) {
                    this.tabledtempprodPC.InitVars();
                }
            }
            this.tabledtempprodUser = ((dtempprodUserDataTable)(base.Tables["dtempprodUser"]));
            if ((initTable == true)) {
                if ((this.tabledtempprodUser != null)) {
                    this.tabledtempprodUser.InitVars();
                }
            }
            this.tabledtSpcCtrptPC = ((dtSpcCtrptPCDataTable)(base.Tables["dtSpcCtrptPC"]));
            if ((initTable == true)) {
                if ((this.tabledtSpcCtrptPC != null)) {
                    this.tabledtSpcCtrptPC.InitVars();
                }
            }
            this.tabledtTopNDomainBTPC = ((dtTopNDomainBTPCDataTable)(base.Tables["dtTopNDomainBTPC"]));
            if ((initTable == true)) {
                if ((this.tabledtTopNDomainBTPC != null)) {
                    this.tabledtTopNDomainBTPC.InitVars();
                }
            }
            this.tabledtTopNDomainBTUser = ((dtTopNDomainBTUserDataTable)(base.Tables["dtTopNDomainBTUser"]));
            if ((initTable == true)) {
                if ((this.tabledtTopNDomainBTUser != null)) {
                    this.tabledtTopNDomainBTUser.InitVars();
                }
            }
            this.tableTopNCategorySummaryPC = ((TopNCategorySummaryPCDataTable)(base.Tables["TopNCategorySummaryPC"]));
            if ((initTable == true)) {
                if ((this.tableTopNCategorySummaryPC != null)) {
                    this.tableTopNCategorySummaryPC.InitVars();
                }
            }
            this.tableTopNCategorySummaryUser = ((TopNCategorySummaryUserDataTable)(base.Tables["TopNCategorySummaryUser"]));
            if ((initTable == true)) {
                if ((this.tableTopNCategorySummaryUser != null)) {
                    this.tableTopNCategorySummaryUser.InitVars();
                }
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "dsReport";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsReport.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabledtBrwDay = new dtBrwDayDataTable();
            base.Tables.Add(this.tabledtBrwDay);
            this.tabledtBrwHourUser = new dtBrwHourUserDataTable();
            base.Tables.Add(this.tabledtBrwHourUser);
            this.tabledtBrwHour = new dtBrwHourDataTable();
            base.Tables.Add(this.tabledtBrwHour);
            this.tabledtAllBwhPC = new dtAllBwhPCDataTable();
            base.Tables.Add(this.tabledtAllBwhPC);
            this.tabledtAllBwhUser = new dtAllBwhUserDataTable();
            base.Tables.Add(this.tabledtAllBwhUser);
            this.tabledtSumBwhUser = new dtSumBwhUserDataTable();
            base.Tables.Add(this.tabledtSumBwhUser);
            this.tabledtSumBwhPC = new dtSumBwhPCDataTable();
            base.Tables.Add(this.tabledtSumBwhPC);
            this.tabledtBrwDayUser = new dtBrwDayUserDataTable();
            base.Tables.Add(this.tabledtBrwDayUser);
            this.tabledtBwhTotSumPC = new dtBwhTotSumPCDataTable();
            base.Tables.Add(this.tabledtBwhTotSumPC);
            this.tabledtBwhTotSumUser = new dtBwhTotSumUserDataTable();
            base.Tables.Add(this.tabledtBwhTotSumUser);
            this.tabledtCategoryPC = new dtCategoryPCDataTable();
            base.Tables.Add(this.tabledtCategoryPC);
            this.tabledtCategoryUser = new dtCategoryUserDataTable();
            base.Tables.Add(this.tabledtCategoryUser);
            this.tabledtCategorySummary = new dtCategorySummaryDataTable();
            base.Tables.Add(this.tabledtCategorySummary);
            this.tabledtCategorySummaryUser = new dtCategorySummaryUserDataTable();
            base.Tables.Add(this.tabledtCategorySummaryUser);
            this.tabledtLOGO = new dtLOGODataTable();
            base.Tables.Add(this.tabledtLOGO);
            this.tabledtLOGO1 = new dtLOGO1DataTable();
            base.Tables.Add(this.tabledtLOGO1);
            this.tabledtApplSummaryPC = new dtApplSummaryPCDataTable();
            base.Tables.Add(this.tabledtApplSummaryPC);
            this.tabledtApplSummaryUser = new dtApplSummaryUserDataTable();
            base.Tables.Add(this.tabledtApplSummaryUser);
            this.tableTopNAppPC = new TopNAppPCDataTable();
            base.Tables.Add(this.tableTopNAppPC);
            this.tableTopNAppUser = new TopNAppUserDataTable();
            base.Tables.Add(this.tableTopNAppUser);
            this.tabledtSpcAppUser = new dtSpcAppUserDataTable();
            base.Tables.Add(this.tabledtSpcAppUser);
            this.tabledtSpcAppPC = new dtSpcAppPCDataTable();
            base.Tables.Add(this.tabledtSpcAppPC);
            this.tabledtGraphAppPC = new dtGraphAppPCDataTable();
            base.Tables.Add(this.tabledtGraphAppPC);
            this.tabledtGraphAppUser = new dtGraphAppUserDataTable();
            base.Tables.Add(this.tabledtGraphAppUser);
            this.tableKeyworsdbyhitsPC = new KeyworsdbyhitsPCDataTable();
            base.Tables.Add(this.tableKeyworsdbyhitsPC);
            this.tableKeywordPC = new KeywordPCDataTable();
            base.Tables.Add(this.tableKeywordPC);
            this.tableSpecificsocialPC = new SpecificsocialPCDataTable();
            base.Tables.Add(this.tableSpecificsocialPC);
            this.tableKeyworduser = new KeyworduserDataTable();
            base.Tables.Add(this.tableKeyworduser);
            this.tableKeywordsbyhitsUser = new KeywordsbyhitsUserDataTable();
            base.Tables.Add(this.tableKeywordsbyhitsUser);
            this.tableSpecificsocialUser = new SpecificsocialUserDataTable();
            base.Tables.Add(this.tableSpecificsocialUser);
            this.tabledtempprodPC = new dtempprodPCDataTable();
            base.Tables.Add(this.tabledtempprodPC);
            this.tabledtempprodUser = new dtempprodUserDataTable();
            base.Tables.Add(this.tabledtempprodUser);
            this.tabledtSpcCtrptPC = new dtSpcCtrptPCDataTable();
            base.Tables.Add(this.tabledtSpcCtrptPC);
            this.tabledtTopNDomainBTPC = new dtTopNDomainBTPCDataTable();
            base.Tables.Add(this.tabledtTopNDomainBTPC);
            this.tabledtTopNDomainBTUser = new dtTopNDomainBTUserDataTable();
            base.Tables.Add(this.tabledtTopNDomainBTUser);
            this.tableTopNCategorySummaryPC = new TopNCategorySummaryPCDataTable();
            base.Tables.Add(this.tableTopNCategorySummaryPC);
            this.tableTopNCategorySummaryUser = new TopNCategorySummaryUserDataTable();
            base.Tables.Add(this.tableTopNCategorySummaryUser);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtBrwDay() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtBrwHourUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtBrwHour() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtAllBwhPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtAllBwhUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtSumBwhUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtSumBwhPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtBrwDayUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtBwhTotSumPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtBwhTotSumUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtCategoryPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtCategoryUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtCategorySummary() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtCategorySummaryUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtLOGO() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtLOGO1() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtApplSummaryPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtApplSummaryUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeTopNAppPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeTopNAppUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtSpcAppUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtSpcAppPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtGraphAppPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtGraphAppUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeKeyworsdbyhitsPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeKeywordPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSpecificsocialPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeKeyworduser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeKeywordsbyhitsUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeSpecificsocialUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtempprodPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtempprodUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtSpcCtrptPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtTopNDomainBTPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializedtTopNDomainBTUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeTopNCategorySummaryPC() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeTopNCategorySummaryUser() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
    }
}

#pragma warning restore 1591

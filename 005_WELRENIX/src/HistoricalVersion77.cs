/*
 * Upgrades a SQLite database's schema and stored settings for one release step. TableStructure
 * joins the column fragments returned by an Install instance, plus a traders-table statement, into
 * one batch. It sends that batch through SqliteHelper.ExecuteSql together with the decoded
 * versionScript. TableData calls TableStructure first and stops if it fails. It then builds a
 * second, much longer batch that rewrites license and system rows in SQLite_Sequence, fills
 * defaults for one edition, renames or deletes appkeyitems entries, retitles forms and recreates
 * NS_VoucherInput, and finally calls TableChuOldData. Each public method catches every exception,
 * logs it through LogHelper and returns false.
 */
using ClassLibraryMD;
using DBUtility;
using Model;
using System;
using System.Data.SQLite;


namespace WELRENIX
{
    public class HistoricalVersion77
    {
        /// <summary>
        /// A single Install instance is shared by both batch builders. TableStructure uses it for
        /// the column and table fragments, and TableData uses it to derive the license id.
        /// </summary>
        private Install ins = new Install();
        /// <summary>
        /// Decoded once, when the object is constructed, from a constant held by SecurityHelper.
        /// The same string goes as the second argument to every ExecuteSql call in this class, so
        /// all three batches run with identical settings.
        /// </summary>
        private string versionScript = SecurityHelper.sqlScriptDecoding(SecurityHelper.versionScriptCode01);
        public HistoricalVersion77() { }//构造方法

        /// <summary>
        /// 表结构(程序升级用到)
        /// </summary>
        /// <returns></returns>
        public bool TableStructure()
        {
            // Any exception thrown while building or running the batch jumps to the catch block.
            // There it is logged and false is returned, so a caller such as TableData can tell
            // that the structure step did not complete.
            try
            {
                // The fragments are appended to one string and sent in a single ExecuteSql call at
                // the end. The order of the appends is therefore the order in which the database
                // receives them.
                string CommandText = String.Empty;

                //表 t_trade_content添加字段varietycodetemp
                CommandText += ins.AlterTableForIfNull("t_trade_content", "varietycodetemp", "0");
                //t_product添加列标准资金占用
                CommandText += ins.AlterTableForIfNull("t_product", "BzzjzyMode", "0");
                // BzzjzyMode and Bzzjzy come in as a pair, both with "0". TableData later resets
                // both together whenever either one is NULL.
                CommandText += ins.AlterTableForIfNull("t_product", "Bzzjzy", "0");

                // Closemode and Closevalue get "0" here. TableData's t_KarenPrice default update
                // uses the same values for these columns.
                CommandText += ins.AlterTableForIfNull("t_KarenPrice", "Closemode", "0");
                CommandText += ins.AlterTableForIfNull("t_KarenPrice", "Closevalue", "0");

                // AlterTableForIA takes three arguments here and four on the next line; what each
                // extra value means is decided inside Install. TableData's default fill uses
                // RangeMinValue = 500 and RangeMaxValue = 100, which line up with the first value
                // passed in each of these two calls.
                CommandText += ins.AlterTableForIA("t_KarenPrice", "RangeMinValue", "500");
                CommandText += ins.AlterTableForIA("t_KarenPrice", "RangeMaxValue", "100", "500");

                /*************增加云管理字段***********/
                CommandText += ins.AlterTableForIfNull("t_Customer", "YgCheckMode", "0");
                // The two cloud-management columns. TableData resets both to 0 on any t_Customer
                // row where either one is NULL.
                CommandText += ins.AlterTableForIfNull("t_Customer", "YgMinusSyl", "0");

                /**********增加配资内容***********/
                CommandText += ins.AlterTableForIA("t_Customer", "clientcode", "5000", "999999");
                // IsFzck gets "1" here, while its neighbours get "0". TableData's later fill also
                // writes IsFzck = 1, so both places agree on that value.
                CommandText += ins.AlterTableForIfNull("t_Customer", "IsFzck", "1");
                CommandText += ins.AlterTableForIfNull("t_Customer", "LockDate", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZ_Zjcc", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZ_Bzzjcc", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZ_TjyccFdyk", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZ_Tjyyk", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZC_PzzjMode", "0");
                // The ratio columns PZC_Pzzjccbl and PZC_Bzzjccbl are passed "100", while the mode
                // columns are passed "0". TableData's S20 fill writes 100 to both ratio columns.
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZC_Pzzjccbl", "100");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZC_Pzzjccyk", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZC_Bzzjccbl", "100");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZC_Bzzjccyk", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZC_PzjyMode", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZC_Pzjyzdbs", "1");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZC_Bzjyzdbs", "1");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZ_Jxtcpzzj", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZ_Jxtccpzzj", "0");
                // This is the only call in the list that goes through AlterTableForIf instead of
                // AlterTableForIfNull or AlterTableForIA. Whatever different check that method
                // makes is applied to PZC_GdccsByb alone.
                CommandText += ins.AlterTableForIf("t_Customer", "PZC_GdccsByb", "1");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZC_GdccMode", "0");
                CommandText += ins.AlterTableForIfNull("t_Customer", "PZ_Zdycpz", "0");

                //创建交易员表
                CommandText += ins.CreateTradersTable();

                // The whole batch, column fragments plus the traders-table statement, is executed
                // in one call. If it throws, none of the later steps in TableData run.
                SqliteHelper.ExecuteSql(CommandText, versionScript);
            }
            catch (Exception ex)
            {
                // The message names the class and method, so log entries from this upgrade step
                // can be told apart from other version classes.
                LogHelper.WriteLineError("HistoricalVersion77中方法TableStructure()中的sqlbior版权包错误异常", ex);//编写错误日志
                return false;
            }
            return true;
        }

        #region 表默认数据(每个方法单独控制事物)

        /// <summary>
        /// 表默认数据(版本升级的时候会用到)
        /// </summary> 
        /// <returns></returns>
        public bool TableData(string EditionName)
        {
            try
            {
                // The structure step runs before any data statement is built. If it returns false,
                // TableData returns false immediately and no row in SQLite_Sequence, t_customer or
                // appkeyitems is touched.
                bool structureResult = TableStructure();
                if (!structureResult)
                {
                    return false;
                }

                string CommandText = string.Empty;

                // The properties Author, LegalInfo, TelInfo, EditionName, pointE and Platform are
                // read from this object below. A null Platform makes ToUpper throw, which is
                // caught and turns into a false result.
                AccountInfos_ _Customer = new AccountInfos_();//将 AccountInfos_中变量当前值赋值给_Customer

                //将编辑内容先转换成actureEdition大写
                string ClientEditionChange = EditionName.ToUpper();
                // EditionName is upper-cased first, so the test is case-insensitive; a null
                // EditionName throws and returns false. Any name containing "XS" maps to "T", and
                // everything else, "BASIC" included, maps to "F". For example, "xs20" becomes
                // "XS20", contains "XS", and gives "T".
                string ClientEdition = null;
                if (ClientEditionChange.Contains("XS"))
                {
                    ClientEdition = "T";

                }
                else if (ClientEditionChange.Contains("BASIC"))
                {
                    ClientEdition = "F";
                }
                else
                {
                    ClientEdition = "F";
                }
                // The license id is derived from the same account object and spliced into the
                // SQLite_Sequence update as licenseid. Every text value in that update goes
                // through EscapeSql except ClientEdition, which can only be "T" or "F". The id is
                // also compared with "S20" to decide whether the default fill runs.
                string ClientLicenseID = ins.decodeOrNot(_Customer);
              
                //更新版权信息
                CommandText = CommandText + SqliteHelper.GetCommandTextOfSplice("update SQLite_Sequence set author = '" + EscapeSql(_Customer.Author) + "',legalinfo = '" + EscapeSql(_Customer.LegalInfo)
                    + "',telinfo = '" + EscapeSql(_Customer.TelInfo) + "',editionnamechange = '" + EscapeSql(ClientEditionChange) + "',editionname = '" + EscapeSql(_Customer.EditionName) + "',decodeornot = '" + EscapeSql(ClientEditionChange)
                    + "',editionnamelevelone = '" + EscapeSql(_Customer.pointE) + "',isminiedition = '" + ClientEdition + "',licenseid = '" + EscapeSql(ClientLicenseID) + "' Where name = 'companylicense'");

                //对平台类别Actureenity = BASIC版,S20 基本信息全面更新
                if (ClientEdition == "T" && ClientLicenseID == "S20")
                {
                    #region 版本换成ms20安这个SQL的流程执行
                    // This block runs only when both conditions hold: an "XS" edition and a
                    // license id of exactly "S20". The first statement overwrites fixed limits on
                    // the single t_customer row whose clientid matches the literal. The statements
                    // after it each begin with ";" so they can be concatenated as one batch.
                    CommandText = CommandText + "update t_customer set ClientEdition = '"+ EscapeSql(ClientEditionChange) + "', Gz_startdate = 20160629, Gz_enddate = 20260629, Gz_yearcount = 100, Gz_month = 1200, Gz_cpkcmadel = 10000,"
                    + " Gz_cpkccmadel = 10000, Gz_maxcpgz = 1000000, Gz_gdgzmode = 0,Gz_totalmax = 200000000,Gz_grossGszj = 200000000,Gz_grossGzsl = 1000,IsFzck = 1 where clientid = 'INewAdmin'";
                    // A row matches if PZ_Zjcc is '0', PZC_Pzzjccbl is 0, or any listed column is
                    // NULL. Every column in the SET list is then rewritten, not only the NULL one.
                    // For example, a row with PZC_Pzzjccbl = 50 and PZ_Zdycpz NULL ends with
                    // PZC_Pzzjccbl = 100 and PZ_Zdycpz = 0.
                    CommandText = CommandText + ";UPDATE t_customer SET PZ_Zjcc = 1,PZC_Pzzjccbl = 100,PZC_Pzjyzdbs = 1,PZC_PzzjMode = 1,PZC_PzjyMode = 1,PZ_QsGzzy = 1,PZC_Bzzjccbl = 100,PZC_Bzjyzdbs = 1,PZC_BzzjMode = 0,PZC_BzjyMode = 0,PZC_GdccsByb= 1,PZ_Zdycpz = 0 WHERE  PZ_Zjcc = '0' OR PZC_Pzzjccbl = 0 OR PZC_Pzzjccbl is NULL OR PZC_Pzjyzdbs is NULL OR PZC_PzzjMode is NULL OR PZC_PzjyMode  is NULL OR PZ_QsGzzy  is NULL OR PZC_Bzzjccbl is NULL OR PZC_Bzjyzdbs is NULL OR PZC_BzzjMode is NULL OR PZC_BzjyMode is NULL OR PZC_GdccsByb is NULL OR PZ_Zdycpz is NULL";
                    // The same pattern as the following fills: if either column is NULL, both are
                    // set. A row with PZ_Jxtcpzzj = 3 and PZ_Jxtccpzzj NULL ends with both at 0.
                    CommandText = CommandText + ";UPDATE t_customer SET PZ_Jxtcpzzj = 0,PZ_Jxtccpzzj = 0 WHERE  PZ_Jxtcpzzj is NULL  OR PZ_Jxtccpzzj is NULL";
                    CommandText = CommandText + ";UPDATE t_customer SET IsFzck = 1,LockDate = 0,PZC_GdccMode = 0 WHERE  IsFzck is NULL OR LockDate is NULL OR PZC_GdccMode is NULL";
                    CommandText = CommandText + ";UPDATE t_customer SET PZ_TjyccFdyk = 0,PZ_Tjyyk = 0 WHERE  PZ_TjyccFdyk is NULL OR PZ_Tjyyk is NULL";
                    // Only accountlevel is involved, so rows that already have a level keep it;
                    // NULL becomes 9.
                    CommandText = CommandText + ";UPDATE t_customer set accountlevel = 9 where accountlevel is NULL";
                    CommandText = CommandText + ";UPDATE t_customer set NetWorth =0, NetUpperLimit = 0, CanEveningUp = 4 where  NetWorth is NULL OR NetUpperLimit is NULL OR  CanEveningUp is NULL";
                    CommandText = CommandText + ";UPDATE t_customer set LicenceKeyInitMode = 0, LicenceKeyInitStart = 0, LicenceKeyInitEnd = 0 where LicenceKeyInitMode  is NULL OR  LicenceKeyInitStart  is NULL OR LicenceKeyInitEnd  is NULL";
                    // Unlike the other fills, this one uses AND. It resets the three columns only
                    // when all of them are NULL or empty, so a row with MzNone = 'x' and the other
                    // two empty is left alone.
                    CommandText = CommandText + ";UPDATE t_customer set MzNone = 0, MzNone1 = 0, MzNone2 = 0 where  (MzNone is NULL OR MzNone='') and (MzNone1 is NULL OR MzNone1='') and (MzNone2 is NULL OR MzNone2='')";
                    // The YgCheckMode and YgMinusSyl columns added by TableStructure are filled
                    // here with the same "0" they were given there.
                    CommandText = CommandText + ";UPDATE t_customer SET YgCheckMode = 0,YgMinusSyl = 0 WHERE  YgCheckMode is NULL OR YgMinusSyl is NULL";

                    // Fills the t_product pair added in TableStructure. Either one being NULL
                    // resets both to 0.
                    CommandText = CommandText + ";UPDATE t_product SET BzzjzyMode = 0,Bzzjzy = 0  WHERE  BzzjzyMode is NULL OR Bzzjzy is NULL";
                    CommandText = CommandText + ";UPDATE t_KarenPrice SET MakestartMode = 0,MakestartValue = 0,MakeendMode = 0,MakeendValue = 0,StopmodeMode = 0,MakeendValue = 0 WHERE  MakestartMode is NULL OR MakestartValue is NULL OR MakeendMode is NULL OR MakeendValue is NULL OR StopmodeMode is NULL OR MakeendValue is NULL ";
                    // Closemode and Closevalue share a WHERE clause with four older columns, so a
                    // NULL in any of the six resets all six to 0.
                    CommandText = CommandText + ";UPDATE t_KarenPrice SET CanceledMode = 0,CanceledValue = 0,Haveposition = 0,BillnatureLev = 0,Closemode = 0,Closevalue = 0 WHERE  CanceledMode is NULL OR CanceledValue is NULL OR Haveposition is NULL OR BillnatureLev is NULL OR Closemode is NULL OR Closevalue is NULL ";
                    // The range columns get 500 for the minimum and 100 for the maximum, the same
                    // numbers passed for them in TableStructure.
                    CommandText = CommandText + ";UPDATE t_KarenPrice SET RangeMinMode = 0,RangeMinValue = 500,RangeMaxMode = 0,RangeMaxValue = 100 WHERE  RangeMinMode is NULL OR RangeMinValue is NULL OR RangeMaxMode is NULL OR RangeMaxValue is NULL ";
                    #endregion

                }

                //将platform中平台名称转换成大写SQLite_Sequence中将characterversion修改成大写
                string upperCharacterVersion = _Customer.Platform.ToUpper();
                // Runs for every edition, not only S20. It stores the upper-cased platform name as
                // characterversion, empties gzbuildversion and sets gzbuildclientloginnum to '0',
                // all on the appsysteminfo row.
                CommandText = CommandText + SqliteHelper.GetCommandTextOfSplice("update SQLite_Sequence set characterversion = '" + EscapeSql(upperCharacterVersion) + "',gzbuildversion='',gzbuildclientloginnum = '0' Where name = 'appsysteminfo'");

                //license策略升级allowlogin 改为致远策略
                string versionuppolicy = "致远";

                // The allowlogin value is a fixed literal containing no quote, so it is spliced in
                // without EscapeSql. It writes to the same appsysteminfo row as the statement
                // above.
                string CommandTextInsert = "update SQLite_Sequence set allowlogin = '" + versionuppolicy + "' Where name = 'appsysteminfo'";

                CommandText = CommandText + CommandTextInsert;

                #region TBV X/3.02版本修改

                //  XS服务系统_成交设置 无明细生成汇总记录 改成 XS服务系统_成交设置  生成汇总记录。 批注：其他都叫汇总，这个独特
                string CommandTextBI1 = SqliteHelper.GetSpliceCommandTextForDelete("appkeyitems", "and baseitemname='无明细生成汇总记录'");// 删除 XS服务系统_成交设置 明细生成汇总记录 配置选项
                // GetSpliceCommandTextForDelete receives the table name and an extra condition
                // that begins with "and". Rows of appkeyitems whose baseitemname equals this text
                // exactly are deleted.
                CommandText = CommandText + CommandTextBI1;

                // 修改 XS服务系统_成交设置 明细生成汇总记录 配置选项
                CommandText = CommandText + SqliteHelper.GetCommandTextOfSplice("update appkeyitems set baseitemname='生成汇总记录' Where keyname ='t_trade' and baseitemname='无明细生成汇总记录'");


                //  XS服务系统_配置内容设置  “是否即时缓存实时行情数据库信息” 删除此I项
                string CommandTextIUpdate2 = SqliteHelper.GetSpliceCommandTextForDelete("appkeyitems", "and baseitemname='是否即时缓存实时行情数据库信息'");// 删除 XS服务系统_ 是否即时缓存实时行情数据库信息 配置选项
                // Removes the real-time quote caching item. The statements that follow it move
                // four trade items from keyname 交易 to 策略判断, and one item to 挂牌_匹配交易设置. Each match
                // is on exact text, and the last baseitemname includes its trailing space.
                CommandText = CommandText + CommandTextIUpdate2;

                // 修改 ："交易"_"平仓+反手"  ：                           改为 ：＂策略判断＂_＂平仓+反手＂
                CommandText = CommandText + SqliteHelper.GetCommandTextOfSplice("update appkeyitems set keyname='策略判断' Where keyname ='交易' and baseitemname='平仓+反手'");

                // 修改 ："交易"_"止损止盈单先反手后单向"  ： 
                CommandText = CommandText + SqliteHelper.GetCommandTextOfSplice("update appkeyitems set keyname='策略判断' Where keyname ='交易' and baseitemname='止损止盈单先反手后单向'");

                // 修改 ："交易"_"止损止盈下单单向触发"  ：   
                CommandText = CommandText + SqliteHelper.GetCommandTextOfSplice("update appkeyitems set keyname='策略判断' Where keyname ='交易' and baseitemname='止损止盈下单单向触发'");

                // 修改 ："交易"_"止损止盈下单同时成交"  ：    
                CommandText = CommandText + SqliteHelper.GetCommandTextOfSplice("update appkeyitems set keyname='策略判断' Where keyname ='交易' and baseitemname='止损止盈下单同时成交'");

                // 修改："区域模拟成交"_"区域模拟成交 ":   
                CommandText = CommandText + SqliteHelper.GetCommandTextOfSplice("update appkeyitems set keyname='挂牌_匹配交易设置' Where keyname ='区域模拟成交' and baseitemname='区域模拟成交 '");

                #endregion


                #region TBV X/3.02.01 版本修改

                //  "教学管理"_"启用T5版式"  删除此项
                string CommandTextY1 = SqliteHelper.GetSpliceCommandTextForDelete("appkeyitems", "and keyname='教学管理' and baseitemname='启用T5版式'");// 删除 "教学管理"_"启用T5版式"  配置选项
                // Unlike the two deletes above, this one also checks keyname. Only the 启用T5版式 item
                // under 教学管理 is removed.
                CommandText = CommandText + CommandTextY1;

                #endregion


                #region TBV X/3.03 版本修改 修改字符串

                // 修改 "T5管理系统-客户管理_复制方案"  "T5管理系统—客户管理_复制方案"
                // 修改 "T5管理系统-风险控制_复制方案"  "T5管理系统—风险控制_复制方案"
                // 修改 "T5管理系统-费用结算-费用类型_复制"  "T5管理系统—费用结算-费用类型_复制"

                // 修改 T5管理系统-短信模板设置_列功能合并                                  "T5管理系统-短信模板设置_列功能合并"  
                //      T5管理系统-短信模板设置-成交短信(onetwo@*_)_列功能合并              "T5管理系统-短信模板设置-成交短信(onetwo@*_)_列功能合并"
                //      T5管理系统-短信模板设置-成交短信(buysell@*_)_列功能合并             "T5管理系统-短信模板设置-成交短信(buysell@*_)_列功能合并" 
                //      T5管理系统-短信模板设置-成交短信(freescope@*_)_列功能合并           "T5管理系统-短信模板设置-成交短信(freescope@*_)_列功能合并"
                //      T5管理系统-短信模板设置-成交短信(collect@*-@*_)_列功能合并          "T5管理系统-短信模板设置-成交短信(collect@*-@*_)_列功能合并"
                //      T5管理系统-短信模板设置-成交短信(collect@*-B_)_列功能合并           "T5管理系统-短信模板设置-成交短信(collect@*-B_)_列功能合并"
                //      T5管理系统-短信模板设置-成交短信(collect@*-S_)_列功能合并           "T5管理系统-短信模板设置-成交短信(collect@*-S_)_列功能合并"
                //      T5管理系统-短信模板设置-成交短信(collect@B-S_)列功能合并            "T5管理系统-短信模板设置-成交短信(collect@B-S_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(collect@S-B_)列功能合并            "T5管理系统-短信模板设置-成交短信(collect@S-B_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(coverall_)列功能合并               "T5管理系统-短信模板设置-成交短信(coverall_)列功能合并"                
                //      T5管理系统-短信模板设置-成交短信(sideall_)列功能合并                "T5管理系统-短信模板设置-成交短信(sideall_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettleonetwo_)列功能合并        "T5管理系统-短信模板设置-成交短信(daysettleonetwo_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettlebuysell_)列功能合并       "T5管理系统-短信模板设置-成交短信(daysettlebuysell_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettlefreescope_)列功能合并     "T5管理系统-短信模板设置-成交短信(daysettlefreescope_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettlecollect@*-@*_)列功能合并  "T5管理系统-短信模板设置-成交短信(daysettlecollect@*-@*_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettlecollect@*-B_)列功能合并   "T5管理系统-短信模板设置-成交短信(daysettlecollect@*-B_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettlecollect@*-S_)列功能合并   "T5管理系统-短信模板设置-成交短信(daysettlecollect@*-S_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettlecollect@B-S_)列功能合并    "T5管理系统-短信模板设置-成交短信(daysettlecollect@B-S_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettlecollect@S-B_)列功能合并    "T5管理系统-短信模板设置-成交短信(daysettlecollect@S-B_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettlecoverall_)列功能合并       "T5管理系统-短信模板设置-成交短信(daysettlecoverall_)列功能合并"
                //      T5管理系统-短信模板设置-成交短信(daysettlesideall_)列功能合并        "T5管理系统-短信模板设置-成交短信(daysettlesideall_)列功能合并"
                string UpTitlestrfromt = "T5管理系统-";
                // The two prefixes differ only in the dash after 管理系统: the old one uses an ASCII
                // hyphen and the new one an em dash. Each retitle statement swaps that dash and
                // keeps the rest of formname unchanged.
                string UpTitlestrin = "T5管理系统—";

                // Each of the 24 iterations builds one old/new title pair. Iterations 1 to 3 are
                // single modules, 4 is the base SMS template form, 5 to 10 are trade SMS variants
                // ending in "_列功能合并", and 11 to 24 are variants ending in "列功能合并" without the
                // underscore. Those texts must match the stored form names exactly.
                for (int Nindex = 1; Nindex <= 24; Nindex++)
                {
                    string UpTitlestrtemp_1 = UpTitlestrfromt;
                    string UpTitlestrtemp_2 = UpTitlestrin;
                    // Both strings receive the same suffix in every branch, so old and new titles
                    // always differ only in the prefix dash.
                    if (Nindex == 1)
                    {
                        UpTitlestrtemp_1 = UpTitlestrtemp_1 + "客户管理";
                        UpTitlestrtemp_2 = UpTitlestrtemp_2 + "客户管理";
                    }
                    else if (Nindex == 2)
                    {
                        UpTitlestrtemp_1 = UpTitlestrtemp_1 + "风险控制";
                        UpTitlestrtemp_2 = UpTitlestrtemp_2 + "风险控制";
                    }
                    else if (Nindex == 3)
                    {
                        UpTitlestrtemp_1 = UpTitlestrtemp_1 + "费用结算-费用类型";
                        UpTitlestrtemp_2 = UpTitlestrtemp_2 + "费用结算-费用类型";
                    }
                    else
                    {
                        // Every iteration from 4 to 24 shares this module name. The nested
                        // branches below append the form-specific tail.
                        UpTitlestrtemp_1 = UpTitlestrtemp_1 + "短信模板设置";
                        UpTitlestrtemp_2 = UpTitlestrtemp_2 + "短信模板设置";

                        if (Nindex == 4)
                        {
                            UpTitlestrtemp_1 = UpTitlestrtemp_1 + "_列功能合并";
                            UpTitlestrtemp_2 = UpTitlestrtemp_2 + "_列功能合并";
                        }
                        else if (Nindex < 11)
                        {
                            // The index is switched on as a string. Iterations 5 to 10 land here
                            // and each has its own case.
                            string str_Nindextemp = Nindex.ToString();
                            switch (str_Nindextemp)
                            {
                                case "5":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(onetwo@*_)_列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(onetwo@*_)_列功能合并";
                                    break;
                                case "6":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(buysell@*_)_列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(buysell@*_)_列功能合并";
                                    break;
                                case "7":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(freescope@*_)_列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(freescope@*_)_列功能合并";
                                    break;
                                case "8":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(collect@*-@*_)_列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(collect@*-@*_)_列功能合并";
                                    break;
                                case "9":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(collect@*-B_)_列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(collect@*-B_)_列功能合并";
                                    break;
                                case "10":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(collect@*-S_)_列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(collect@*-S_)_列功能合并";
                                    break;
                                default:
                                    break;
                            }

                        }
                        else
                        {
                            // Iterations 11 to 24 land here, one case each. These suffixes have no
                            // underscore before 列功能合并, unlike those in the range 5 to 10.
                            string str_Nindextemp = Nindex.ToString();
                            switch (str_Nindextemp)
                            {
                                case "11":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(collect@B-S_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(collect@B-S_)列功能合并";
                                    break;
                                case "12":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(collect@S-B_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(collect@S-B_)列功能合并";
                                    break;
                                case "13":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(coverall_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(coverall_)列功能合并";
                                    break;
                                case "14":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(sideall_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(sideall_)列功能合并";
                                    break;
                                case "15":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettleonetwo_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettleonetwo_)列功能合并";
                                    break;
                                case "16":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettlebuysell_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettlebuysell_)列功能合并";
                                    break;
                                case "17":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettlefreescope_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettlefreescope_)列功能合并";
                                    break;
                                case "18":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettlecollect@*-@*_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettlecollect@*-@*_)列功能合并";
                                    break;
                                case "19":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettlecollect@*-B_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettlecollect@*-B_)列功能合并";
                                    break;
                                case "20":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettlecollect@*-S_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettlecollect@*-S_)列功能合并";
                                    break;
                                case "21":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettlecollect@B-S_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettlecollect@B-S_)列功能合并";
                                    break;
                                case "22":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettlecollect@S-B_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettlecollect@S-B_)列功能合并";
                                    break;
                                case "23":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettlecoverall_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettlecoverall_)列功能合并";
                                    break;
                                case "24":
                                    UpTitlestrtemp_1 = UpTitlestrtemp_1 + "-成交短信(daysettlesideall_)列功能合并";
                                    UpTitlestrtemp_2 = UpTitlestrtemp_2 + "-成交短信(daysettlesideall_)列功能合并";
                                    break;
                                default:
                                    break;
                            }

                        }

                    }

                    // For iteration 2, this produces: update appkeyitems set formname =
                    // replace(formname,'T5管理系统-风险控制','T5管理系统—风险控制') where formname like
                    // 'T5管理系统-风险控制%'. "T5管理系统-风险控制_复制方案" then becomes "T5管理系统—风险控制_复制方案". In LIKE,
                    // each "_" in the prefix matches any single character, while replace() matches
                    // it literally. Renamed rows no longer start with the hyphen form, so running
                    // this again changes nothing.
                    string CommandTextTitlereupdate = "update appkeyitems set formname= replace(formname,'" + UpTitlestrtemp_1 + "','" + UpTitlestrtemp_2 + "')" + " Where formname like '" + UpTitlestrtemp_1 + "%';";

                    // Each generated statement ends with ";", so the 24 statements stay separate
                    // inside the batch and the table block that follows starts cleanly.
                    CommandText = CommandText + CommandTextTitlereupdate;

                }
                #endregion


                #region 创建表 NS_VoucherInput 临时提交借贷方向表
                // The table is dropped and recreated on every run, so any rows it held are
                // discarded. Its columns are the five listed, with key and desc bracketed as
                // identifiers.
                CommandText = CommandText
                            + "DROP TABLE IF EXISTS NS_VoucherInput;CREATE TABLE NS_VoucherInput ( " +
                            " [key] VARCHAR (255), " +
                            " ID INTEGER (255), " +
                            " rightstype VARCHAR (255), " +
                            " [desc] VARCHAR (255), " +
                            " created VARCHAR (255) " +
                            " ); " +
                            " ";

                // Dropping each index first lets CREATE INDEX succeed when the upgrade is run more
                // than once.
                CommandText = CommandText
                            + "DROP INDEX IF EXISTS NS_VoucherInput_id;CREATE INDEX NS_VoucherInput_id ON NS_VoucherInput ( ID); ";

                CommandText = CommandText
                            + "DROP INDEX IF EXISTS NS_VoucherInput_rightstype;CREATE INDEX NS_VoucherInput_rightstype ON NS_VoucherInput ( rightstype); ";
                #endregion

                // Everything built since the structure step, from the SQLite_Sequence updates to
                // the NS_VoucherInput indexes, goes to the database in this one call with the
                // shared versionScript. An exception here skips TableChuOldData and returns false.
                SqliteHelper.ExecuteSql(CommandText, versionScript);

                // The cleanup runs only after the main batch has succeeded. TableChuOldData
                // handles its own exceptions.
                bool oldDataResult = TableChuOldData();
            }
            catch (Exception ex)
            {
                // The log message names TableData, so a failure in this batch can be told apart
                // from one logged by TableStructure, which TableData calls first.
                LogHelper.WriteLineError("HistoricalVersion77中方法TableData()中的表数据错误异常", ex);//编写错误日志
                return false;
            }
            return true;
        }

        #endregion

        /// <summary>
        /// 清理旧数据(版本升级的时候会用到)
        /// </summary>
        /// <returns></returns>
        public bool TableChuOldData()
        {
            try
            {
                // Removes every row from NS_VoucherInput but keeps the table and its two indexes.
                string CommandText = "DELETE FROM NS_VoucherInput;";
                SqliteHelper.ExecuteSql(CommandText, versionScript);
                int oldDataCount = Convert.ToInt32(SqliteHelper.GetSingle(CommandText));
            }
            catch (Exception ex)
            {
                // Any exception from either database call lands here, is logged, and makes the
                // method return false.
                LogHelper.WriteLineError("HistoricalVersion77中方法TableChuOldData()中的清理旧数据错误异常", ex);//编写错误日志
                return false;
            }
            return true;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays inside its quoted SQL literal; for
            // example, "O'Neil" becomes "O''Neil". A null value is returned as null, and string
            // concatenation then splices it in as empty text.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}

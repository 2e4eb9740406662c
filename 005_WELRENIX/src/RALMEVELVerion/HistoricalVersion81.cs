/*
 * Builds two SQL upgrade scripts and hands them to Common.BLL.PluginSet.SetValue under one shared
 * script key: first a script of column changes, then a script of seed rows. Both methods build the
 * text from fragments returned by the shared Install helper, wrap the work in a try block, log any
 * exception through LogFile, and return true either way. TableData also derives a per-edition
 * quotation template table name, with its suffix filtered through SafeIdentifier, and picks
 * optional rows from configuration flags and the old edition. After TableData stores its script,
 * it sets the historical-version flag and asks QuotationTemplate to update parameter codes.
 */
using System;
using System.Text;




namespace WELRENIX.RALMEVELVerion
{
    /// <summary>
    /// Has no state of its own beyond the two fields below, so TableStructure and TableData can be
    /// called on one instance in either order; each call starts a fresh StringBuilder.
    /// </summary>
    class HistoricalVersion81
    {
        /// <summary>
        /// Shared SQL fragment generator used by both methods; every appended statement comes from
        /// one of its methods except the RID check in TableData.
        /// </summary>
        Install ins = new Install();
        /// <summary>
        /// Both methods pass this same key to PluginSet.SetValue, so what ends up stored under it
        /// depends on how SetValue treats a key written twice.
        /// </summary>
        string versionScript = "081Upgrade.txt";
        public HistoricalVersion81()
        {

        }
        /// <summary>
        /// 翱翔2016版从81的版本升级到82版本（表结构升级）
        /// </summary>
        /// <returns></returns>
        public bool TableStructure()
        {
            // Collects every fragment in call order; nothing is sent anywhere until the single
            // SetValue call at the end of the try block.
            StringBuilder sqlbd = new StringBuilder();
            try
            {
                // Widens or retypes the five CUSTOMER version columns to NVARCHAR2(1000); the type
                // text is passed with surrounding spaces exactly as written.
                sqlbd.Append(ins.ChangeCloumns("CUSTOMER", "FLOOR_VERSION", " NVARCHAR2(1000) "));
                sqlbd.Append(ins.ChangeCloumns("CUSTOMER", "CEILING_VERSION", " NVARCHAR2(1000) "));
                sqlbd.Append(ins.ChangeCloumns("CUSTOMER", "CASE_VERSION", " NVARCHAR2(1000) "));
                sqlbd.Append(ins.ChangeCloumns("CUSTOMER", "HOUR_VERSION", " NVARCHAR2(1000) "));
                sqlbd.Append(ins.ChangeCloumns("CUSTOMER", "STAIR_VERSION", " NVARCHAR2(1000) "));


                // The three LAMITEM LOSESIDE columns, the two COMPITEM COMPAREPRICE columns and
                // the MAT_* columns below all receive the same NUMBER(16,8) type.
                sqlbd.Append(ins.ChangeCloumns("LAMITEM", "LOSESIDE_L", " NUMBER(16,8) "));
                sqlbd.Append(ins.ChangeCloumns("LAMITEM", "LOSESIDE_W", " NUMBER(16,8) "));
                sqlbd.Append(ins.ChangeCloumns("LAMITEM", "LOSESIDE_H", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("COMPITEM", "COMPAREPRICE_W", " NUMBER(16,8) "));
                sqlbd.Append(ins.ChangeCloumns("COMPITEM", "COMPAREPRICE_D", " NUMBER(16,8) "));


                // Only some material tables get both MODEL_HEIGHT and UNIT_D; others get just one
                // of the two, so adding a table means choosing its columns one by one.
                sqlbd.Append(ins.ChangeCloumns("MAT_BAISHAN", "MODEL_HEIGHT", " NUMBER(16,8) "));
                sqlbd.Append(ins.ChangeCloumns("MAT_BAISHAN", "UNIT_D", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_BEIHAI", "MODEL_HEIGHT", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_DEFAULT", "MODEL_HEIGHT", " NUMBER(16,8) "));
                sqlbd.Append(ins.ChangeCloumns("MAT_DEFAULT", "UNIT_D", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_GUOMING", "MODEL_HEIGHT", " NUMBER(16,8) "));
                sqlbd.Append(ins.ChangeCloumns("MAT_GUOMING", "UNIT_D", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_KAMEI", "MODEL_HEIGHT", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_KOHODE", "MODEL_HEIGHT", " NUMBER(16,8) "));
                sqlbd.Append(ins.ChangeCloumns("MAT_KOHODE", "UNIT_D", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_LIUZHU", "MODEL_HEIGHT", " NUMBER(16,8) "));
                sqlbd.Append(ins.ChangeCloumns("MAT_LIUZHU", "UNIT_D", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_QINYUAN", "MODEL_HEIGHT", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_SANKEEN", "UNIT_D", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_SHIRO", "UNIT_D", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_XWD", "UNIT_D", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_ZHONGJIAN", "MODEL_HEIGHT", " NUMBER(16,8) "));

                sqlbd.Append(ins.ChangeCloumns("MAT_ZUIJIA", "MODEL_HEIGHT", " NUMBER(16,8) "));
                sqlbd.Append(ins.ChangeCloumns("MAT_ZUIJIA", "UNIT_D", " NUMBER(16,8) "));


                // The stored text is a localized heading from the msgVerUpgradeTableNew keyword,
                // then CRLF, then the concatenated fragments; if any ChangeCloumns call throws,
                // this line is skipped and nothing is stored.
                Common.BLL.PluginSet.SetValue(versionScript, Common.Log.manager.LanguageHelper.GetKeyWord("msgVerUpgradeTableNew") + "\r\n" + sqlbd.ToString());
            }
            catch (Exception exp)
            {
                // The LogChinese plugin parameter and the message key plus the full exception text
                // go to the log line; the exception is not rethrown.
                string info = config.getPluginConfigManager().getPluginParamByName("LogChinese");
                string[] msgs = new string[] { "msgVerUpgradeTableNew", exp.ToString() };
                LogFile.NewLogFile().writeFinishLoginfoLine(info, msgs);
            }
            // Returns true whether or not the catch block ran, so callers cannot tell from the
            // result that the script was not stored.
            return true;
        }

        /// <summary>
        /// 翱翔2016版从81的版本升级到82版本（数据升级）
        /// </summary>
        /// <returns></returns>
        public bool TableData(string EditionName)
        {
            StringBuilder sqlbd = new StringBuilder();

            string No = " NO";
            // Example: if WSetsVer.RequestVersion(EditionName) compares equal to ED_HA_CN through
            // Str2.StrCmp (result 0), the heading ends in " OK"; any other result keeps " NO".
            if (Str2.StrCmp(WSetsVer.RequestVersion(EditionName), Common.CommonDefines.ED_HA_CN) == 0)
            {
                No = " OK";
            }
            try
            {
                // The partition statement is written first, on its own line, before any seed row
                // for the template table.
                sqlbd.AppendLine(SqlClient.NewSqlClient().OpenLimitedPartition("QUOTATIONTEMPLATE"));
                // Eight unit names are seeded into UNIT.NAME, each passed with a leading and
                // trailing space.
                sqlbd.Append(ins.InitBaseCommonSql("UNIT", "NAME", " MM "));
                sqlbd.Append(ins.InitBaseCommonSql("UNIT", "NAME", " CM "));
                sqlbd.Append(ins.InitBaseCommonSql("UNIT", "NAME", " M "));
                sqlbd.Append(ins.InitBaseCommonSql("UNIT", "NAME", " M2 "));
                sqlbd.Append(ins.InitBaseCommonSql("UNIT", "NAME", " YARD "));
                sqlbd.Append(ins.InitBaseCommonSql("UNIT", "NAME", " YD2 "));
                sqlbd.Append(ins.InitBaseCommonSql("UNIT", "NAME", " FT "));
                sqlbd.Append(ins.InitBaseCommonSql("UNIT", "NAME", " FT2 "));

                // Each GROUNDBASE call repeats the id twice: once as the key given to
                // IsbaseExistSql and once inside the row from InitGroundbase, so both must be
                // changed together. The three numeric values are strings, and some are passed
                // padded, such as " 0.10 ".
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "1", ins.InitGroundbase("1", "PT-029", "光面踢脚线", "0.13", "0.15", "2.4")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "2", ins.InitGroundbase("2", "PT-28", "光面踢脚线", "0.13", "0.15", "2.4")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "3", ins.InitGroundbase("3", "PT-029", "光面踢脚线", "0.13", "0.15", "2.4")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "4", ins.InitGroundbase("4", "PT-029", "光面踢脚线", "0.13", "0.15", "2.4")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "5", ins.InitGroundbase("5", "PT-029", "光面踢脚线", "0.13", "0.15", "2.4")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "6", ins.InitGroundbase("6", "PT-029", "光面踢脚线", "0.13", "0.15", "2.4")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "16", ins.InitGroundbase("16", "PT-029", " 踢脚线15X130", "0.13", "0.15", "2.4")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "2016070501", ins.InitGroundbase("2016070501", "PT-908", "踢脚线10X100 光面", " 0.10 ", " 0.10 ", " 2.4 ")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "2016080101", ins.InitGroundbase("2016080101", "PT-031", "踢脚线15*130  光面 ", " 0.13 ", " 0.15 ", " 2.4 ")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "2016080102", ins.InitGroundbase("2016080102", "PT-33", "踢脚线 10*100  光面", " 0.10 ", " 0.10 ", " 2.4 ")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "2016080103", ins.InitGroundbase("2016080103", "PT-34", "踢脚线 10*100  光面 ", " 0.10 ", " 0.10 ", " 2.4 ")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "10",
                    ins.InitGroundbase("10", "A-60", "15 X 130 GROUND BASE", "0.13", "0.15", "2.4")));
                sqlbd.Append(ins.IsbaseExistSql("GROUNDBASE", "GROUNDBASEID", "201510302",
                  ins.InitGroundbase("201510302", "A-60", "15 X 130 GROUND BASE", "0.13", "0.15", "2.4")));


                // These rows are added only when Install.VersionOld compares equal to
                // Global.ED_CN.
                if (Str2.StrCmp(Install.VersionOld, Global.ED_CN) == 0)
                {
                    // WOrigianlDataDefault.TableData runs for its own effect; StringBuilder.Append
                    // receives the bool from the -1 comparison, so the script gets the word True
                    // or False here.
                    sqlbd.Append(-1 != WOrigianlDataDefault.TableData(ins
                        , "QUOTATIONPROMPT", "CONTENT_CODE", "22"
                         , "115X140"
                         , "ZLV - 812L"
                         , "Mild Steel"
                         , "7.17 Kg/ PC"
                         , " 7.968 Kg/ PC "
                         , "16.5 M²/ 180.6 ft²"
                         , "23.1 M²/ 253.2 ft²"
                         , "16.5 M"
                         , "10.5 M"));


                }


                // Default table name, padded with spaces so it can be spliced straight into SQL
                // text.
                string tb_QuotTemplateName = " QUOTATIONTEMPLATE ";
                // With the GetCustomerProject implementation, each edition uses its own table.
                if (config.getPluginConfigManager().implementMethodName().Equals("GetCustomerProject"))
                {
                    // Example: EditionName "HA-2 x" becomes " QUOTATIONTEMPLATEHA2x "; a null or
                    // fully filtered name leaves " QUOTATIONTEMPLATE ".
                    tb_QuotTemplateName = " QUOTATIONTEMPLATE" + SafeIdentifier(EditionName) + " ";
                }
                // Adds an int RID column only if syscolumns has no RID entry for object_id of the
                // chosen table name, so running the script again does not add it twice.
                sqlbd.AppendLine("if not exists (select * from syscolumns where name = 'RID' and id = object_id('" + tb_QuotTemplateName + "')) ALTER TABLE " + tb_QuotTemplateName + " add RID int ");
                // Template rows are appended in the order written, not sorted by id; each call
                // repeats the id as key and row value, and every row ends with the argument "1".
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "1", ins.InitQuotationTemplate1(tb_QuotTemplateName, "1", "报价单模板", "图框,图页,页数,页码,日期,尺寸,重量,安装面积,运输面积,最大单件长度,最大单件宽度,面积,FIRE语句,FTIME语句,SEND语句,ARR语句,联系电话包括邮箱", "QuotationTemplate1.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "3", ins.InitQuotationTemplate1(tb_QuotTemplateName, "3", "A5横版", "根据项目评审要求重新修改后的横版模板", "QuotationTemplate3.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "8", ins.InitQuotationTemplate1(tb_QuotTemplateName, "8", "p8", "", "QuotationTemplate8.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "4", ins.InitQuotationTemplate1(tb_QuotTemplateName, "4", "报价单模板1", "图框,图页,页码,序号,一维码,料号,描述,数量,单重,总重,安装面积,运输面积,备注,FIRE语句,FTIME语句,SEND语句,ARR语句", "QuotationTemplate4.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "5", ins.InitQuotationTemplate1(tb_QuotTemplateName, "5", " MODIFICATION REPORT ", "RID,GRID,CONSIGNEE,PROJECT,MARK_LIST,SHEET NO,ITEM,UNIT,OLD,NEW,RESONES,REVIEWED BY,APPROVED BY,ORDERED BY,DATE,WEIGHT", "QuotationTemplate5.htm", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "2", ins.InitQuotationTemplate1(tb_QuotTemplateName, "2", "A6横版", "根据项目评审要求重新修改后的横版模板", "QuotationTemplate3.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "7", ins.InitQuotationTemplate1(tb_QuotTemplateName, "7", "物料清单", "图框,图页,页码,序号,零件号,描述,数量,长度,宽度,高度,单重,累计单重(Kg),总重,零件材质,序列,面积,零件编码3,安装面积,运输面积", "QuotationTemplate4.cs", "1")));
                // Template 9 differs by implementation: with GetCustomerProject it is added only
                // when IsAutoGenerationPartsBOM is set, with a thickness column in its list;
                // otherwise it is always added with the material-list columns.
                if (config.getPluginConfigManager().implementMethodName().Equals("GetCustomerProject"))
                {
                    if (Common.CommonPara.GetInstance().IsAutoGenerationPartsBOM)
                    {
                        sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "9", ins.InitQuotationTemplate1(tb_QuotTemplateName, "9", "零件BOM", "图框,图页,页码,序号,零件号,描述,数量,长度,宽度,高度,厚度,单重,总重,零件材质,序列,面积,零件编码3,安装面积,运输面积", "QuotationTemplate4.cs", "1")));
                    }
                }
                else
                {
                    sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "9", ins.InitQuotationTemplate1(tb_QuotTemplateName, "9", "物料清单", "图框,图页,页码,序号,零件号,描述,数量,长度,宽度,高度,单重,累计单重(Kg),总重,零件材质,序列,面积,零件编码3,安装面积,运输面积", "QuotationTemplate4.cs", "1")));
                }
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "10", ins.InitQuotationTemplate1(tb_QuotTemplateName, "10", " IFA发送的零件BOM ", "", "QuotationTemplate4.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "11", ins.InitQuotationTemplate1(tb_QuotTemplateName, "11", "装箱单清单二", "图框,图页,页码,序号，图像,料号,物料描述,数量,物料清单重量,实际重量,成品面积,运输面积,备注,柱身材质,版本καθως", "QuotationTemplate11.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "14", ins.InitQuotationTemplate1(tb_QuotTemplateName, "14", "样板", "图框,图页,页码,序号,名称,规格（mm）,数量", "QuotationTemplate14.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "16", ins.InitQuotationTemplate1(tb_QuotTemplateName, "16", "连接头材质装箱单", "图框,图页,页码,序号，图像,料号,物料描述,数量,物料清单重量,实际重量,成品面积,运输面积,备注,柱身材质ο", "QuotationTemplate11.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "17", ins.InitQuotationTemplate1(tb_QuotTemplateName, "17", " 技术协议 ", "CONTENT,SIGNATURE,DATETIME", "TechnicalAssistance.htm", "1")));
                // Template 18 is added only when the Inventor flag is set, and it passes null
                // instead of a column list.
                if (ASSOCIATIONAPPEDIT.isOpenAutodeskInventor)
                {
                    sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "18", ins.InitQuotationTemplate1(tb_QuotTemplateName, "18", "Inventor零件配置模板", null, "Inventor变化记录.htm", "1")));
                }
                // Templates 19 and 20 are added together only when the DingHome flag is set.
                if (ASSOCIATIONAPPEDIT.isOpenDingHome)
                {
                    sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "19", ins.InitQuotationTemplate1(tb_QuotTemplateName, "19", " PCEtoERP系统配置模板 ", null, "PCEtoERP量产配AD开.htm", "1")));
                    sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "20", ins.InitQuotationTemplate1(tb_QuotTemplateName, "20", " PCEtoERP机型配置 ", null, "PCEtoERP机型配置.htm", "1")));
                }

                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "21", ins.InitQuotationTemplate1(tb_QuotTemplateName, "21", "零件螺杆配置表模板", null, "双平台螺杆配置表.htm", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "22", ins.InitQuotationTemplate1(tb_QuotTemplateName, "22", "报价单模板新", "图框,图页,图纸模板名称,公差上限,公差下限,公差小数点位数", "QuotationTemplate22.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "23", ins.InitQuotationTemplate1(tb_QuotTemplateName, "23", "物料清单A", "图框,图页,页码,序号,零件号,描述,数量,宽度,高度,材质,零件重量,零件面积,零件平面图", "QuotationTemplate4.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "24", ins.InitQuotationTemplate1(tb_QuotTemplateName, "24", "QrCode模板", "零件号,二维码,右侧，左侧", "QrCodeTemplate.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "25", ins.InitQuotationTemplate1(tb_QuotTemplateName, "25", "零件不良品处置票", "图框,图页,页码,序列,零件号,描述,数量,开口数量,描述改变,开口描述,备注,TITLE,DISCPOSITION,QUOTNO,ITEM,DESCRIPTION,QTY,PARTIV,DESCRIPTIONV,QUOTNOD,RESULT,MEMO,CHECKED,RECHECKED,APPROVED", "QuotationTemplateNG.cs", "1")));
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "26", ins.InitQuotationTemplate1(tb_QuotTemplateName, "26", "材料申购单", "图框,图页,页码,序号,物料代码,名称,厚度,厚度公差,宽度,宽度公差,长度,长度公差,单件长度,件数/支数,数量（个）,采购数量（kg）,供应商,备注,TITLE,ORDERNO,CUSTOMER,COUNT,ITEM,CODE,MAT,THICKNESSCODE,THICKNESS,WIDTHCODE,WIDTH,LENGTHCODE,LENGTH,UNILENGTH,PIECE,QTY,ORDERQTY,SUPPLIER,MEMO", "QuotationTemplateApplyTime.cs", "1")));
                
                sqlbd.Append(ins.IsbaseExistSql(tb_QuotTemplateName, "QUOTATIONTEMPLATEID", "27", ins.InitQuotationTemplate1(tb_QuotTemplateName, "27", "报价单模板稳中带进(孔位)", "按梯号-按层号-按序列顺序堆放,图页,图纸模板名称,尺寸公差上限,尺寸公差下限,尺寸公差小数点位数,重量公差上限,重量公差下限,重量公差小数点位数,成品面积公差上限,成品面积公差下限,成品面积公差小数点位数,运输面积公差上限,运输面积公差下限,运输面积公差小数点位数", "QuotationTemplate27.cs", "1")));

                // Changes the name column's type after the inserts; since the whole script is
                // built first, this statement comes last in the stored text.
                sqlbd.Append(ins.ChangeCloumns(tb_QuotTemplateName, "QUOTATIONTEMPLATENAME", "NVARCHAR2(1000)"));

                // Set before the script is stored and only when every fragment above was built
                // without an exception.
                Common.CommonPara.GetInstance().isHistoricalVersion = true;
                // The heading is the msgVerUpgradeTableData keyword plus the " NO"/" OK" suffix,
                // then CRLF, then the fragments.
                Common.BLL.PluginSet.SetValue(versionScript, Common.Log.manager.LanguageHelper.GetKeyWord("msgVerUpgradeTableData") + No + "\r\n" + sqlbd.ToString());

                
                // Runs only after SetValue returns; it uses the constant QUOTATIONTEMPLATE rather
                // than the per-edition name chosen above.
                new Common.BLL.QuotationTemplate().UpdateParamCode(Common.CommonDefines.QUOTATIONTEMPLATE);

            }

            catch (Exception exp)
            {
                string info = config.getPluginConfigManager().getPluginParamByName("LogChinese");
                string[] msgs = new string[] { "msgVerUpgradeTableData", exp.ToString() };
                LogFile.NewLogFile().writeFinishLoginfoLine(info, msgs);
            }

            // Returns true after success and after a logged failure alike.
            return true;
        }

        private static string SafeIdentifier(string name)
        {
            StringBuilder safe = new StringBuilder();
            // A null name skips the loop and yields an empty string.
            if (name != null)
            {
                foreach (char c in name)
                {
                    // char.IsLetterOrDigit accepts Unicode letters and digits, so non-Latin
                    // letters are kept; spaces, hyphens, quotes and other punctuation are dropped,
                    // for example "a-b_c'd" becomes "ab_cd".
                    if (char.IsLetterOrDigit(c) || c == '_')
                    {
                        safe.Append(c);
                    }
                }
            }
            return safe.ToString();
        }

    }
}

/*
 * Upgrades a SQL Server database to historical version 79 by assembling T-SQL text and handing it
 * to Install.ExecuteVersionScript together with an insert of a version-79 row into dbo.Version.
 * TableData is the main path: it first runs TableChuOldData, which concatenates fixed fragments
 * chosen by edition and by Install.VersionOld, then builds its own script of guarded column
 * additions, a conditional table creation, metadata updates and a cleanup delete, and finally
 * calls TableStructure, which creates the system, master-data, document and finance tables. All
 * three methods share the ins instance and the versionScript field, and each one logs its own
 * failures and returns true regardless.
 */
using System;
using System.Linq;
using System.Text;
using DBUtility;
using System.Data.SqlClient;
namespace WELRENIX
{
    public class HistoricalVersion79
    {
        /// <summary>
        /// Used only for its table-name and file-group properties; the static Install members,
        /// ExecuteVersionScript and VersionOld, are reached through the type and not through this
        /// instance.
        /// </summary>
        Install ins = new Install();
        string versionScript = @"INSERT INTO [dbo].[Version]([ID],[DatabaseVersion],[CreationTime])VALUES(79,@VersionCode,GETDATE())";

        public HistoricalVersion79()
        {

        }

        /// <summary>
        /// Builds one script by appending, in a fixed order, the output of Script.CreateTable for
        /// each table name on ins, always with the same data and index file groups. DropDataBackup
        /// and DropUserPropertyCode are spliced in at fixed points in the sequence. Nothing is sent
        /// to the database until the whole text is assembled, so if a Script call throws, nothing
        /// from this method runs and the catch logs only the part built so far.
        /// </summary>
        public bool TableStructure()
        {
            // Declared outside the try so the catch can log whatever text had been assembled when
            // the failure happened.
            StringBuilder strSql = new StringBuilder();
            try
            {
                #region 表结构
                //系统-用户表
                strSql.Append(Script.CreateTable(ins.SysUserTable, Script.SysuserScipt, ins.FileGroupData, ins.FileGroupIndex));
                //系统-用户角色表
                strSql.Append(Script.CreateTable(ins.SysUserRoleTable, Script.SysuserroleScipt, ins.FileGroupData, ins.FileGroupIndex));
                //系统-菜单表
                strSql.Append(Script.CreateTable(ins.SysMenuTable, Script.SysmenuScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-角色表
                strSql.Append(Script.CreateTable(ins.SysRoleTable, Script.SysroleScipt, ins.FileGroupData, ins.FileGroupIndex));
                //系统-角色菜单表
                strSql.Append(Script.CreateTable(ins.SysRoleMenuTable, Script.SysroleemenuScipt, ins.FileGroupData, ins.FileGroupIndex));
                //系统-单据表
                strSql.Append(Script.CreateTable(ins.VoucherTable, Script.VoucherScipt, ins.FileGroupData, ins.FileGroupIndex));
                //系统-审核流程表
                strSql.Append(Script.CreateTable(ins.AuditFlowTable, Script.AuditFlowScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-表状态表
                strSql.Append(Script.CreateTable(ins.TableStatusTable, Script.TableStatusScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-边框表
                strSql.Append(Script.CreateTable(ins.WinFrameTable, Script.WinFrameScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-条码设置表
                strSql.Append(Script.CreateTable(ins.BarCodeSetTable, Script.BarCodeSetScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-查询方案表
                strSql.Append(Script.CreateTable(ins.QuerySolutionTable, Script.QuerySolutionScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-报表KEY表
                strSql.Append(Script.CreateTable(ins.ReportSetTable, Script.ReportSetScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-导出时间表
                strSql.Append(Script.CreateTable(ins.DumpTimeTable, Script.DumpTimeScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-交班记录表
                strSql.Append(Script.CreateTable(ins.ShiftRecordTable, Script.ShiftRecordScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-系统记录表
                strSql.Append(Script.CreateTable(ins.LogRecordTable, Script.LogRecordScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-单据序列表
                strSql.Append(Script.CreateTable(ins.VoucherSortTable, Script.VoucherSortScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-自定义属性表
                strSql.Append(Script.CreateTable(ins.UserPropertyTable, Script.UserPropertyScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-打印模板表
                strSql.Append(Script.CreateTable(ins.PrintMoudleTable, Script.WL_Sys_PrintMoudleScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-SQL注入过滤表
                strSql.Append(Script.CreateTable(ins.SqlInjectionTable, Script.SqlInjectionScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-分析表
                strSql.Append(Script.CreateTable(ins.AnalystTable, Script.AnalystScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-属性明细表
                strSql.Append(Script.CreateTable(ins.PropertyDetailTable, Script.PropertyDetailScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统-添加数据备份
                strSql.Append(Script.DropDataBackup());
                //单位表
                strSql.Append(Script.CreateTable(ins.UnitTable, Script.UnitScript, ins.FileGroupData, ins.FileGroupIndex));
                //仓库表
                strSql.Append(Script.CreateTable(ins.WarehouseTable, Script.WarehouseScript, ins.FileGroupData, ins.FileGroupIndex));
                //供应商表
                strSql.Append(Script.CreateTable(ins.SupplierTable, Script.SupplierScript, ins.FileGroupData, ins.FileGroupIndex));
                //客户表
                strSql.Append(Script.CreateTable(ins.ClientTable, Script.ClientScript, ins.FileGroupData, ins.FileGroupIndex));
                //客户信用额度变更记录
                strSql.Append(Script.CreateTable(ins.ClientHistoryTable, Script.ClientHistoryScript, ins.FileGroupData, ins.FileGroupIndex));
                //客户类型
                strSql.Append(Script.CreateTable(ins.ClientTypeTable, Script.ClientTypeScript, ins.FileGroupData, ins.FileGroupIndex));
                //摆放货位表
                strSql.Append(Script.CreateTable(ins.StorageTable, Script.StorageScript, ins.FileGroupData, ins.FileGroupIndex));
                //商品品牌类型表
                strSql.Append(Script.CreateTable(ins.GoodsBrandTable, Script.GoodsBrandScript, ins.FileGroupData, ins.FileGroupIndex));
                //品牌表
                strSql.Append(Script.CreateTable(ins.BrandTable, Script.BrandScript, ins.FileGroupData, ins.FileGroupIndex));
                //系统单据序列
                strSql.Append(Script.CreateTable(ins.VoucherSortTable, Script.VoucherSortScript, ins.FileGroupData, ins.FileGroupIndex));
                //自定义属性
                strSql.Append(Script.CreateTable(ins.UserPropertyTable, Script.UserPropertyScript, ins.FileGroupData, ins.FileGroupIndex));
                //商品属性
                strSql.Append(Script.CreateTable(ins.AnalystTable, Script.AnalystScript, ins.FileGroupData, ins.FileGroupIndex));
                //商品类别
                strSql.Append(Script.CreateTable(ins.TypeTable, Script.TypeScript, ins.FileGroupData, ins.FileGroupIndex));
                //商品名称
                strSql.Append(Script.CreateTable(ins.GoodTable, Script.GoodScript, ins.FileGroupData, ins.FileGroupIndex));
                //商品明细
                strSql.Append(Script.CreateTable(ins.WL_CRM_GoodDetailedTable, Script.WL_CRM_GoodDetailedScript, ins.FileGroupData, ins.FileGroupIndex));
                #region 采购单据
                //采购订单
                strSql.Append(Script.CreateTable(ins.BuyOrderTable, Script.BuyOrderScript, ins.FileGroupData, ins.FileGroupIndex));
                // Most document types get two tables, a base one and a WL_CRM_ one, each created
                // from its own script; the pair is appended back to back here and in the blocks
                // that follow.
                strSql.Append(Script.CreateTable(ins.WL_CRM_BuyOrderTable, Script.WL_CRM_BuyOrderScript, ins.FileGroupData, ins.FileGroupIndex));
                //采购入库&退货
                strSql.Append(Script.CreateTable(ins.BuyInStockTable, Script.BuyInStockScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_BuyInStockTable, Script.WL_CRM_BuyInStockScript, ins.FileGroupData, ins.FileGroupIndex));
                //采购检验
                strSql.Append(Script.CreateTable(ins.WL_CRM_CheckMasterTable, Script.WL_CRM_CheckMasterScript, ins.FileGroupData, ins.FileGroupIndex));
                // Purchase inspection is the exception: it pairs a WL_CRM_ check master with a
                // WL_CRM_ buy-check table instead of a base table and a WL_CRM_ table.
                strSql.Append(Script.CreateTable(ins.WL_CRM_BuyCheckTable, Script.WL_CRM_BuyCheckScript, ins.FileGroupData, ins.FileGroupIndex));
                #endregion
                #region 销售单据
                //销售报价
                strSql.Append(Script.CreateTable(ins.QuotedPriceTable, Script.QuotedPriceScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_QuotedPriceTable, Script.WL_CRM_QuotedPriceScript, ins.FileGroupData, ins.FileGroupIndex));
                //销售订单
                strSql.Append(Script.CreateTable(ins.SaleOrderTable, Script.SaleOrderScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_SaleOrderTable, Script.WL_CRM_SaleOrderScript, ins.FileGroupData, ins.FileGroupIndex));
                //销售出库&退货      
                strSql.Append(Script.CreateTable(ins.SaleOutStockTable, Script.SaleOutStockScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_SaleOutStockTable, Script.WL_CRM_SaleOutStockScript, ins.FileGroupData, ins.FileGroupIndex));
                #endregion
                //代销出库&退货      
                strSql.Append(Script.CreateTable(ins.DistriOutStockTable, Script.DistriOutStockScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_DistriOutStockTable, Script.WL_CRM_DistriOutStockScript, ins.FileGroupData, ins.FileGroupIndex));
                //代销入库&退货      
                strSql.Append(Script.CreateTable(ins.DistriInStockTable, Script.DistriInStockScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_DistriInStockTable, Script.WL_CRM_DistriInStockScript, ins.FileGroupData, ins.FileGroupIndex));
                //盘点计划      
                strSql.Append(Script.CreateTable(ins.StockCheckMasterTable, Script.StockCheckMasterScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_StockCheckMasterTable, Script.WL_CRM_StockCheckMasterScript, ins.FileGroupData, ins.FileGroupIndex));
                //盘点填单记录      
                strSql.Append(Script.CreateTable(ins.StkCheckRecordTable, Script.StkCheckRecordScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_StkCheckRecordTable, Script.WL_CRM_StkCheckRecordScript, ins.FileGroupData, ins.FileGroupIndex));
                //盘点详细      
                strSql.Append(Script.CreateTable(ins.StockCheckTable, Script.StockCheckScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_StockCheckTable, Script.WL_CRM_StockCheckScript, ins.FileGroupData, ins.FileGroupIndex));
                //盘点计划      
                strSql.Append(Script.CreateTable(ins.StockCheckMasterTable, Script.StockCheckMasterScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_StockCheckMasterTable, Script.WL_CRM_StockCheckMasterScript, ins.FileGroupData, ins.FileGroupIndex));
                //出入库其他      
                strSql.Append(Script.CreateTable(ins.OutOrInStockTable, Script.OutOrInStockScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_OutOrInStockTable, Script.WL_CRM_OutOrInStockScript, ins.FileGroupData, ins.FileGroupIndex));
                //移库单      
                strSql.Append(Script.CreateTable(ins.MoveStockTable, Script.MoveStockScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_MoveStockTable, Script.WL_CRM_MoveStockScript, ins.FileGroupData, ins.FileGroupIndex));
                //组装拆卸      
                strSql.Append(Script.CreateTable(ins.AssemblyMasterTable, Script.AssemblyMasterScript, ins.FileGroupData, ins.FileGroupIndex));
                strSql.Append(Script.CreateTable(ins.WL_CRM_AssemblyMasterTable, Script.WL_CRM_AssemblyMasterScript, ins.FileGroupData, ins.FileGroupIndex));
                // Assembly is the one document type here with a third, detail table after its base
                // and WL_CRM_ master tables.
                strSql.Append(Script.CreateTable(ins.WL_CRM_AssemblyDetailTable, Script.WL_CRM_AssemblyDetailScript, ins.FileGroupData, ins.FileGroupIndex));
                #region 系统高级设置
                //出入库类型
                strSql.Append(Script.CreateTable(ins.OutInOfTypeTable, Script.OutInOfTypeScript, ins.FileGroupData, ins.FileGroupIndex));
                //出入库用途
                strSql.Append(Script.CreateTable(ins.OutInUseTable, Script.OutInUseScript, ins.FileGroupData, ins.FileGroupIndex));
                //价格调整
                strSql.Append(Script.CreateTable(ins.CostAdjustTable, Script.CostAdjustScript, ins.FileGroupData, ins.FileGroupIndex));
                // Cost adjustment in the advanced-settings group follows the base and WL_CRM_
                // pairing; the fragment appended after it is DropUserPropertyCode, not another
                // CreateTable.
                strSql.Append(Script.CreateTable(ins.WL_CRM_CostAdjustTable, Script.WL_CRM_CostAdjustScript, ins.FileGroupData, ins.FileGroupIndex));
                //自定义属性编辑  
                strSql.Append(Script.DropUserPropertyCode());
                #endregion
                #region 财务
                //应收款,wl_crm_recept有改动      
                strSql.Append(Script.CreateTable(ins.ReceiptTable, Script.ReceiptScript, ins.FileGroupData, ins.FileGroupIndex));
                //应付款      
                strSql.Append(Script.CreateTable(ins.PayMentTable, Script.PayMentScript, ins.FileGroupData, ins.FileGroupIndex));
                //预收冲应收记录      
                strSql.Append(Script.CreateTable(ins.PreMoneyRecTable, Script.PreMoneyRecScript, ins.FileGroupData, ins.FileGroupIndex));
                //预收冲应收方案表      
                strSql.Append(Script.CreateTable(ins.ChildRowPreMoneyRecTable, Script.ChildRowPreMoneyRecScript, ins.FileGroupData, ins.FileGroupIndex));
                //预付冲应付记录      
                strSql.Append(Script.CreateTable(ins.PrePayMoneyTable, Script.PrePayMoneyScript, ins.FileGroupData, ins.FileGroupIndex));
                //预付冲应付方案表      
                strSql.Append(Script.CreateTable(ins.ChildRowPrePayMoneyTable, Script.ChildRowPrePayMoneyScript, ins.FileGroupData, ins.FileGroupIndex));
                #endregion
                #endregion
                //执行SQL脚本
                Install.ExecuteVersionScript(strSql.ToString(), versionScript);
            }
            catch (Exception ex)
            {
                // The same description text is used by every handler in this class, so the logged
                // script and error are what tell the three methods apart.
                string Description = "历史版本79";
                // Para alternates label and value: the Script label with the text built so far,
                // then the Error label with the exception's full ToString output.
                string[] Para = new string[]{
                    "Script",
                    strSql.ToString(),
                    "Error",
                    ex == null ? "无" : ex.ToString()
                };
                // Logging is the only effect of a failure here; the exception is not rethrown, so
                // TableData continues after this call returns.
                SysLogManage.WriteLog(Description, Para);
            }
            // Returns true whether the script ran or failed, so a caller cannot detect failure
            // from the result and has to check the log.
            return true;
        }

        /// <summary>
        /// A null EditionName makes the Equals calls here and in TableChuOldData throw; each
        /// method's handler catches and logs the error, and true is still returned.
        /// </summary>
        public bool TableData(string EditionName)
        {
            StringBuilder strSql = new StringBuilder();
            // Runs before the try and before any of this script is built, so its fragments are
            // executed first. It catches and logs its own failures, so a failure there does not
            // stop the steps below.
            TableChuOldData(EditionName);

            // Stays empty unless the edition check below matches; its only use is filling the {0}
            // slots in the banner comments.
            string TableType = string.Empty;
            try
            {
                // Puts SET CONTEXT_INFO 2 at the start of the script so the session carries that
                // value for every statement after it in the same text. AppendFormat parses braces,
                // so any literal { or } added to this or to the later SQL strings must be doubled.
                strSql.AppendFormat(@"SET CONTEXT_INFO 2",EditionName);

                // Example: when EditionName equals StrWisdomWarehouseManagementSystemUpgradeWork,
                // TableType takes the value of Str_PersonalizedTable, and each banner reads as
                // dashes, that value, the heading, the value again and more dashes; for any other
                // edition both slots are empty.
                if(EditionName.Equals(Language.StrWisdomWarehouseManagementSystemUpgradeWork))
                {
                    TableType = Language.Str_PersonalizedTable;
                }

                // Each banner line starts with dashes, so T-SQL reads it as a line comment, and
                // TableType changes only that text, not what runs. The block after it adds a
                // nullable bit column IsGiveaway to the WL_CRM_ sales out-stock, sales order and
                // quoted price tables. Each addition is guarded by COL_LENGTH returning NULL, so a
                // rerun skips columns that already exist. COL_LENGTH also returns NULL when the
                // table is missing, so those tables must exist beforehand, or the ALTER fails and
                // the handler logs it.
                strSql.AppendFormat(@"
                
                -------------------------------------------------------------------------{0}  以下是表结构更新  {0}-------------------------------------------------------------------------
                
                ",TableType);

                #region 个人化定制的表
                //个人化定制的 销售出库等表 加上"是否赠品" 
                strSql.AppendFormat(@" 
                IF  COL_LENGTH('WL_CRM_SaleOutStock','IsGiveaway') IS NULL
	            BEGIN
	                		   Alter TABLE [dbo].[WL_CRM_SaleOutStock]
                               ADD  IsGiveaway bit --  '是否赠品' 
	            END
                IF  COL_LENGTH('WL_CRM_SaleOrder','IsGiveaway') IS NULL
	            BEGIN
	                		   Alter TABLE [dbo].[WL_CRM_SaleOrder]
                               ADD  IsGiveaway bit --  '是否赠品' 
	            END
                IF  COL_LENGTH('WL_CRM_QuotedPrice','IsGiveaway') IS NULL
	            BEGIN
	                		   Alter TABLE [dbo].[WL_CRM_QuotedPrice]
                               ADD  IsGiveaway bit --  '是否赠品' 
	            END

                    ");
                #endregion

                #region 非个人化定制的表
                strSql.AppendFormat(@"   
         -------------------------------------------------------------------------{0}  非个人化定制的表  {0}------------------------------------                       
                 
                ",TableType);

                //所有单据表表头加上作废后，再修改为null   再添加新字段  不等改错  2021.04.21 
                strSql.AppendFormat(@"  

                IF  COL_LENGTH('WL_CRM_BuyOrder','SubstitutePerson') IS NULL
	            BEGIN
	                		   Alter TABLE [dbo].[WL_CRM_BuyOrder]
                               ADD  SubstitutePerson VARCHAR(25)       --   '代填人'
	            END
    
                IF  COL_LENGTH('WL_CRM_QuotedPrice','SubstitutePerson') IS NULL
	            BEGIN
	                		   Alter TABLE [dbo].[WL_CRM_QuotedPrice]
                               ADD  SubstitutePerson VARCHAR(25)
	            END
                 
                IF  COL_LENGTH('WL_CRM_SaleOrder','SubstitutePerson') IS NULL
	            BEGIN
	                		   Alter TABLE [dbo].[WL_CRM_SaleOrder]
                               ADD  SubstitutePerson VARCHAR(25)
	            END

                IF  COL_LENGTH('WL_CRM_BuyInStock','SubstitutePerson') IS NULL
	            BEGIN
	                		   Alter TABLE [dbo].[WL_CRM_BuyInStock]
                               ADD  SubstitutePerson VARCHAR(25)       --    '代填人' 2021.3.24号 18点45分增加  李明 陈刚确认
	            END
                
                IF  COL_LENGTH('WL_CRM_SaleOutStock','SubstitutePerson') IS NULL
	            BEGIN
	                		   Alter TABLE [dbo].[WL_CRM_SaleOutStock]
                               ADD  SubstitutePerson VARCHAR(25)       --    '代填人' 2021.3.24号 18点45分增加   李明 陈刚确认
	            END


                    ");

                //增加新表      (新建 未建表的 才能把 hastable注释掉 否则 修改表结构)  日期增加时间格式  2021-03-25可以  2021-3-25不行
                strSql.AppendFormat(@"
                
                --当用户自己新建的将来添加新的表   先保持系统建表脚本增加  
                IF dbo.HasTable('WL_CRM_StorageGroup')!=1
                BEGIN
                create table WL_CRM_StorageGroup 
                (

                        --[ID] bigint identity(1,1) constraint [PK_WL_CRM_StorageGroup] primary key nonclustered,   --PrimaryKey   表格一般要有索引  主键 外键 列表视具体情况而定   selsctAuto 不能有索引 如果有修改为 primary key nonclustered  报错
                        Sequence bigint, 
                        ID bigint,     	 -- '自动生成的编号'
                        Company bigint,	  -- '公司 商品信息表自动获取用户登陆表'
                        Code   varchar(50), --  '商品编号'
                        Name     varchar(36) ,   --'商品名称'
                        fFatherCode   varchar(50) ,   --  '商品编号' 
                        fFatherName   varchar(50) ,   --  '商品编号'


                        Storage  bigint,   --'摆放货位' 根据编号0 货位由数字直接替换   编号1以后存储的都是编号 表加了外键 这个外键是子表外键
                        CreateUser   varchar(36),		   -- ' 同一公司任意人都可以修改  方便购买商品 另一个用户抢先一步购买了 上一个用户点修改搜索不出 这时候在找找不到登陆的编号'
                        LastModifyUser   varchar(36),		   -- '最后修改人'
                        CreationTime datetime,		--'创建时间'
                        LastModifyTime   datetime not null default getDate(), 		-- ' 编号的修改时间 修改后搜索排在最前方 locgTrackWL_Get_InquireDataTable_Article 第一次加载和排序有一些小差别 修改后所有排在第一 不修改怎么排'
                        Helpcode        varchar(36),	   --   助记码  支持助记码可以录入中文   拼音   五笔    图形输入 数字输入 比如  三好 SH  四好ls 等  sh 只能去英文主键取查询 
                        Remark     varchar(200) ,      --'备注' 
                        TmpNumber       bigint , --   '数量' --和备注可以做一个临时存储中间值 
                        TmpCost     float ,			 --   '成本价'
                        TmpSalePrice float ,			     --    '销售价'
                        CanUse bit ,			--   '是否可用'
                        Statecode   varchar(36),   -- '状态'，	‘删改查’
                        DataFrom bigint ,		--   '数据来源'
	                    IsExamine	 bit                   default 0 --  -- '是否审核'
	                    
	                    ----可把单据关联表的ID一起存到单据里面  根据单据编号和这个表里面的数据一起排序产生一个单据编号  零售单 入库单 主表的ID 要传过来  
	                    
                )
                END
                -------------后续考虑另加采购入库单等新表-----  继续加表-----2021.3.25  赵磊写入原来的脚本 (更新货位)   2021.4.8(加采购入库等新表)  有必要时终端对SYSTEM_TABLE中对应的表建个ID为0 的数据

                ");
                //表字段和字段类型检查更新 还是放在历史版本后续  
                strSql.AppendFormat(@"  
/*  字段的约束修改后 将元数据的记录更新   WL_CRM_StorageGroup 和 WL_CRM_sys_Storage  
   这两张表只是 是否0值选择增加   一个是必填 金额  数量  用值  必须有值  
   一个自己选择是否必填  零值  这个的是否必填字段不能使用元数据默认为null  设置为必填1 
   元数据默认值应是null值    修改的时候当前默认值控件存为null检查时不能检查出差异  针对不能设置为null的字段不能使何元数据默认值不能修改 
   再次重写修改元数据框代码解决null检验问题------非重点 需优化    了解元数据这种算法------陈刚
   将元数据的这种校验优化加强一下----陈刚
*/ 
                ");
                //2021.5.1  UserPropertyCode  为 长度 36  返回 "--" 并报错    Code为 长度1或者 36  都返回 错误的编码提示
                //2021.6.2 自动编号   

                strSql.AppendFormat(@" 
                --自动编号  根据datacode 得到表结构 从而进一步唯一锁定表索引 使进行接下来的自动编号  
                --双击打开编辑值框出错

                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_Article'  and ColumnName ='ID'  -- 1为name  2为code 1! 
                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_BrandType'  and ColumnName ='ID'  -- 1为name 2为code1! 
                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_Brand'  and ColumnName ='ID'  -- 1为name  2为code1! 
                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_StorageGroup'  and ColumnName ='ID'  -- 1为name 2为code 1! 货位实在 没有 发票！
                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_Storage'  and ColumnName ='ID'  -- 1为name 2为code 1! 
                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_ArticleType'  and ColumnName ='ID'  -- 1为name 2为code 1!
                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_SaleOutStock'  and ColumnName ='ID'  -- 1为name 2为code 1!
                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_SaleOrder'  and ColumnName ='ID'  -- 1为name 2为code 1!
                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_BuyInStock'  and ColumnName ='ID'  -- 1为name 2为code 1!
                update  WL_CRM_CommonAttributeColumn set DefaultValue ='0'  where DataCode ='WL_CRM_BuyOrder'  and ColumnName ='ID'  -- 1为name 2为code 1!
      

                    ");

                #endregion
                //删除报表过滤语句
                strSql.AppendFormat(@"
                
                delete from sys_teData

                ");

                //执行SQL脚本
                Install.ExecuteVersionScript(strSql.ToString(), versionScript);
                // The same text goes first to ExecuteVersionScript with versionScript and then to
                // SqlHelper.ExecuteSql, so every statement in it must tolerate a second run. As
                // written they do: the column additions and the table creation are guarded, the
                // UPDATEs write the same value again, and the DELETE on an already empty table
                // changes nothing.
                SqlHelper.ExecuteSql(strSql.ToString());
                // TableStructure runs last, and only if both executions above succeed, because an
                // exception jumps straight to the catch. It builds, executes and logs its own
                // script on its own.
                TableStructure();
            }
            catch (Exception ex)
            {
                string Description = "历史版本79";
                // Logs strSql as it stood at the failure; once assembly has finished, that is the
                // full text that was executed, banners included.
                string[] Para = new string[]{
                    "Script",
                    strSql.ToString(),
                    "Error",
                    ex == null ? Message.StrNothing : ex.ToString()
                };
                // The error is written to the log and then swallowed, like every other handler in
                // this class.
                SysLogManage.WriteLog(Description, Para);
            }
            // True comes back even after the catch has run, and failures inside TableChuOldData or
            // TableStructure are just as invisible in this result.
            return true;
        }

        /// <summary>
        /// Builds a script from fixed Script fragments and executes it before TableData assembles
        /// its own statements. string.Concat treats a null argument as an empty string, so a
        /// fragment method that returns null adds nothing instead of throwing.
        /// </summary>
        public bool TableChuOldData(string EditionName)
        {
            // Starts empty and grows by concatenation. It is held outside the try so the handler
            // can log the text built before a failure.
            string strSql = string.Empty;
            try
            {
                // Only the edition equal to Language.StrFactory gets CloseCheckConstraint on the
                // client table, and it is placed first so it comes before every other fragment in
                // the executed text.
                if(EditionName.Equals(Language.StrFactory))
                {
                    strSql = string.Concat(strSql, Script.CloseCheckConstraint(Language.StrWL_CRM_Client));
                }

                // The eight fragments from here down are added for every edition, always in this
                // order, and that order is preserved in the text that runs.
                strSql = string.Concat(strSql, Script.AddRefarticle());
                strSql = string.Concat(strSql, Script.DropUserPropertyCode());
                strSql = string.Concat(strSql, Script.RecoverClose());
                strSql = string.Concat(strSql, Script.AddNotesTable());
                strSql = string.Concat(strSql, Script.DropSysteData());
                strSql = string.Concat(strSql, Script.CreateSysteData());
                strSql = string.Concat(strSql, Script.OrdinaryAccountsExport());
                strSql = string.Concat(strSql, Script.AddAutomaticShadeListStatus());

                // Install.VersionOld is static state that this class reads but never sets. When it
                // equals StrRALMEVEL_Advanced, BuyCheckTableStatusToCRM is appended last. If
                // VersionOld is null, this Equals call throws, and the handler catches and logs
                // it.
                if(Install.VersionOld.Equals(Language.StrRALMEVEL_Advanced))
                {
                    strSql = string.Concat(strSql, Script.BuyCheckTableStatusToCRM());
                }

                Install.ExecuteVersionScript(strSql, versionScript);
                // As in TableData, the concatenated text runs twice, first through
                // ExecuteVersionScript with the version-79 insert and then through
                // SqlHelper.ExecuteSql. If the first call throws, the second is skipped.
                SqlHelper.ExecuteSql(strSql);
            }
            catch (Exception ex)
            {
                string Description = "历史版本79";
                // Same label and value layout as the other handlers, with the concatenated string
                // logged as it stood when the exception occurred.
                string[] Para = new string[]{
                    "Script",
                    strSql,
                    "Error",
                    ex == null ? "无" : ex.ToString()
                };
                // Logged and not rethrown, so TableData goes on to build and run its own script
                // even when this part failed.
                SysLogManage.WriteLog(Description, Para);
            }
            // Always true, including after a logged failure.
            return true;
        }
    }
}

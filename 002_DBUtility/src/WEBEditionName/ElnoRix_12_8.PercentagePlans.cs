/*
 * Two read methods of this partial class query plan data through a context created per call and
 * disposed when the call ends. The first selects rows for an agreement bill whose type ID comes
 * from a nested subquery. It then runs one scalar query per row, stores the result in an added
 * text column, and adds each value to the ref Conform total, which starts at 100. The second
 * builds a parameterised statement with optional filters, maps the rows to PTypePlanData and
 * returns them. On any exception it logs and returns an empty list.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        /// <summary>
        /// Conform is reset to 100 before the query, so whatever the caller passed in is discarded.
        /// With no rows it stays 100. With two rows whose scalar results are "3" and "5" it ends at
        /// 108.
        /// </summary>
        public DataTable GetDisCommPlanUnitQtyConform(string AgreementBillID, string DisplayBillID, string DBName, ref int Conform, string InspectionBillID)
        {
            DataTable Result = new DataTable();
            string SqlStr = string.Empty;
            Conform = 100;
            // The context is created before the try, so the finally block only runs once creation
            // has succeeded.
            DbContext context = SysCache.CreateContext(DBName);
            try
            {
                // The type filter uses = against a subquery, so that subquery must return at most
                // one row. The 专业名称 it matches is one of two literals, picked by whether a 工程选项信息表
                // row exists for the display bill. rids numbers rows by 分项工程名称顺序码, with the table
                // ID breaking ties.
                SqlStr = @"SELECT 比照结果单位工程量合高表_DisCommPlanUnitQty.比照结果单位工程量合高表ID
                                                    ,比照结果单位工程量合高表_DisCommPlanUnitQty.比照结果单位工程量合高依据ID
                                                    ,比照结果单位工程量合高表_DisCommPlanUnitQty.比照结果单位工程量合高表类型ID
                                                    ,比照结果单位工程量合高表_DisCommPlanUnitQty.比照结果单位工程量合高表分项工程名称ID
	                                                ,ROW_NUMBER () OVER (ORDER BY 比照结果单位工程量合高表_DisCommPlanUnitQty.分项工程名称顺序码,比照结果单位工程量合高表_DisCommPlanUnitQty.比照结果单位工程量合高表ID) AS rids
                                        FROM 比照结果单位工程量合高表_DisCommPlanUnitQty 
                                        WHERE 比照结果单位工程量合高依据ID=@AgreementBillID 
                                                        AND 比照结果单位工程量合高表类型ID = (
								                                                                SELECT 算量计算规则列表ID
								                                                                FROM 算量计算规则表
								                                                                WHERE 标准序列ID = @InspectionBillID
									                                                                AND 计算规则名称 = '施工工程量'
									                                                                AND 专业名称 = (
										                                                                    SELECT CASE WHEN EXISTS (
															                                                                        SELECT 1
															                                                                        FROM 工程选项信息表
															                                                                        WHERE 工程 = @DisplayBillID
																                                                                        AND 专业 = (
																	                                                                        SELECT 专业名称
																	                                                                        FROM 工程项目表
																	                                                                        WHERE 工程项目主键文件 = @InspectionBillID
																	                                                                        )
																                                                                        AND 大小类 = '图纸类型'
																                                                                        AND 选项类型 = '图纸名称'
																                                                                        AND 选项信息 = @DisplayBillID
															                                                                        )
															                                                                        THEN '非烟筒平面图'
														                                                                        ELSE '施工工程量'
														                                                                        END
                                                                                                    )
                                                                        )";
                // The anonymous object supplies @AgreementBillID, @InspectionBillID and
                // @DisplayBillID by property name.
                Result = context.ExecuteDataTable(SqlStr, new { AgreementBillID, InspectionBillID, DisplayBillID }, null, null, CommandType.Text);
                if (Result.Rows.Count > 0)
                {
                    // The detail column is added only when rows came back, so an empty result has
                    // no such column.
                    DataColumn dc = Result.Columns.Add("比照结果单位工程量合高表_DetailDisCommPlanUnitQty", typeof(string));
                    foreach (DataRow SubjectItem in Result.Rows)
                    {
                        string Col = "图纸类型:施工工程量' AND Subterm.标准工程量计算规则ID =Subterm.原始工程量计算规则ID AND Subterm.对应标准工程量计算规则ID IS NOT NULL";
                        // Only slots 1, 3, 5 and 7 are set: the display bill, the row's 分项工程名称 ID,
                        // the inspection bill and the same 分项工程名称 ID again. The other slots stay
                        // null.
                        object[] cus = new object[9];
                        cus[1] = DisplayBillID;
                        cus[3] = SubjectItem["比照结果单位工程量合高表分项工程名称ID"];
                        cus[5] = InspectionBillID;
                        cus[7] = SubjectItem["比照结果单位工程量合高表分项工程名称ID"];
                        // The command text comes from two format passes: first with cus, then with
                        // an empty argument array.
                        SqlStr = string.Format(string.Format(Col, cus), new object[0]);
                        // The scalar read takes the column named "Value" as a string and writes it
                        // into this row's detail column.
                        SubjectItem[dc] = context.ExecuteSingle<string>("Value", SqlStr, null, null, null, CommandType.Text);
                        // A null result is stored as DBNull, whose text is empty, and
                        // Convert.ToInt32 throws on that. The exception then leaves the method
                        // after the finally block has disposed the context.
                        Conform += Convert.ToInt32(SubjectItem[dc].ToString());
                    }
                }
            }
            finally
            {
                // Disposal sits in finally, so the context is released even when a query or a
                // parse fails.
                if (context != null) context.Dispose();
            }
            return Result;
        }

        /// <summary>
        /// The optional filters apply only in these cases: PTypeName is non-empty, UsePlan is at
        /// least 1, or Participate is true. Any other value leaves that filter out.
        /// </summary>
        public override List<PTypePlanData> GetPercentagePTypePlanList(string DbName, string EditionName, string PercentageBillID, string PTypeID, string PTypeName = "", int? UsePlan = null, bool? Participate = null)
        {
            List<PTypePlanData> dates = new List<PTypePlanData>();
            try
            {
                // Each optional parameter is added in the same block as its SQL fragment, so every
                // @ name in the text has a matching value.
                SqlDbParameters Params = SqlDbParameters.CreateParameter();
                Params.Add("@算量依据图ID", PercentageBillID);
                Params.Add("@资料表余角ID", PTypeID);
                StringBuilder CmdStr = new StringBuilder();
                // When the SubRules value is null or 0, both 计算次数 and 工程量栏切换 come out as 0.
                CmdStr.Append(@"SELECT Subtract.规则明细表ID AS 算量图纸规则明细表ID,CASE WHEN ISNULL(SubRules.计算次数,0)=0 THEN 0 ELSE Subtract.计算次数 END AS 计算次数,CASE WHEN ISNULL(SubRules.工程量栏切换,0) =0 THEN 0 ELSE SubRules.工程量栏切换 END AS 工程量栏切换,BASE.算量依据图ID,BASE.文件正副本显示");
                CmdStr.Append(@",0 AS 工程量计算规则表类型,BASE.工程量计算规则表ID,BASE.GUID,BASE.计算规则编号,BASE.序列号,BASE.出图规则标准序列ID,BASE.标准工程量表类型ID,BASE.标准工程量依据ID,BASE.对应单位工程量表ID,BASE.标准工程量计算规则ID,BASE.工程量计算规则名称ID,BASE.工程量计算规则大小类ID,BASE.所属规则系统楼号ID,BASE.工程量计算规则顺序码,BASE.楼层属性,BASE.重复次数,BASE.重复次数单位ID,BASE.数值,BASE.数值计量单位ID,BASE.项目特征描述,BASE.计算单位");
                CmdStr.Append(@",BASE.工程量表达式,BASE.备注,BASE.工程量计算规则类别,BASE.标准工程量表类别,BASE.图形单元绑定数量,BASE.主规则ID,BASE.是否无效");

                CmdStr.Append(" ,BASE.原始工程量计算规则ID,BASE.对应标准工程量计算规则ID ");
                // Rows are grouped by rule, name, class and 资料表余角ID. Each group keeps its largest
                // summary and detail IDs and sets 计算次数 to MAX(工程量栏序号)+1, so a highest column
                // number of 2 gives 3.
                CmdStr.Append(@"
                                        FROM(
	                                        SELECT MAX(图纸规则汇总表ID) AS 规则表ID,MAX(规则明细表ID) AS 规则明细表ID,标准工程量计算规则ID,工程量计算规则名称ID,工程量计算规则大小类ID,资料表余角ID,MAX(工程量栏序号)+1 AS 计算次数
	                                        FROM 图纸规则工程量明细表
                                                                INNER JOIN 图纸规则汇总表 ON 图纸规则汇总表.算量依据图ID = 图纸规则工程量明细表.算量依据图ID
                                                                    AND 图纸规则汇总表.规则表ID=图纸规则工程量明细表.规则表ID
                                                                WHERE 图纸规则汇总表.算量依据图ID = @算量依据图ID
		                                        AND 资料表余角ID = @资料表余角ID
	                                        GROUP BY 标准工程量计算规则ID,工程量计算规则名称ID,工程量计算规则大小类ID,资料表余角ID
                                        ) Subtract
                                        INNER JOIN 图纸规则汇总表 SubRules ON Subtract.规则表ID = SubRules.图纸规则汇总表ID
                                        INNER JOIN 工程量计算规则表 BASE ON BASE.工程量计算规则表ID = Subtract.标准工程量计算规则ID AND BASE.工程量计算规则名称ID =Subtract.工程量计算规则名称ID
	                                                AND  BASE.工程量计算规则大小类ID = Subtract.工程量计算规则大小类ID ");
                // The detail table is joined back on the kept 规则明细表ID, so the later filters test
                // that one detail row per group.
                CmdStr.Append(@"INNER JOIN 图纸规则工程量明细表 ON Subtract.规则明细表ID = 图纸规则工程量明细表.规则明细表ID
                                        LEFT JOIN 图纸规则工程量明细表原始规则参考表 OriginST ON BASE.工程量计算规则表ID = OriginST.标准工程量计算规则ID
	                                        AND BASE.工程量计算规则名称ID =OriginST.工程量计算规则名称ID
	                                        AND BASE.工程量计算规则大小类ID = OriginST.工程量计算规则大小类ID
                                        LEFT JOIN 工程量计算规则BOM表 ON  BASE.对应标准工程量计算规则ID = 工程量计算规则BOM表.标准工程量计算规则ID
	                                        AND BASE.工程量计算规则名称ID =工程量计算规则BOM表.工程量计算规则名称ID
	                                        AND BASE.工程量计算规则大小类ID = 工程量计算规则BOM表.工程量计算规则大小类ID
                                    ");
                // A rule is kept only when its reference row has no 公式计算方向改变 and no BOM row
                // matches it. The IS NULL test on the LEFT JOIN does the excluding.
                CmdStr.Append(@" WHERE ISNULL(OriginST.公式计算方向改变,'') = '' and 工程量计算规则BOM表.对应工程量计算规则表ID is null ");

                //赋值条件
                if (!string.IsNullOrEmpty(PTypeName))
                {
                    // Wildcards go on both sides, so any description containing PTypeName anywhere
                    // matches.
                    Params.Add("@项目特征描述", "%" + PTypeName + "%");
                    CmdStr.Append(@" AND BASE.项目特征描述 LIKE @项目特征描述 ");
                }

                bool Txt;
                if (UsePlan.HasValue)
                {
                    // Zero and negative values add no clause, exactly as when UsePlan is null.
                    Txt = UsePlan >= 1;
                    if (Txt)
                    {
                        Params.Add("@关联主规则BOM索引ID", (object)UsePlan);
                        CmdStr.Append(@"  AND 图纸规则工程量明细表.关联主规则BOM索引ID = @关联主规则BOM索引ID ");
                    }
                }

                // Null and false both skip this clause, so the query never selects rows where 是否参与
                // is false.
                if (Participate ?? false)
                {
                    Params.Add("@是否参与", (object)Participate);
                    CmdStr.Append(@" AND 图纸规则工程量明细表.是否参与 = @是否参与 ");
                }

                // The second sort key fixes the order of rules that share a sequence code.
                CmdStr.Append(@" ORDER BY BASE.工程量计算规则顺序码");
                CmdStr.Append(@",BASE.工程量计算规则表ID ");

                using (var context = SysCache.CreateContext(DbName))
                {
                    // Columns map to PTypePlanData by their aliases, such as 算量图纸规则明细表ID.
                    dates = context.Query<PTypePlanData>(CmdStr.ToString(), (object)Params).ToList();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the edition name and not rethrown, so callers get
                // the empty list.
                LogService.WriteLog(EditionName, "[BaseWEBEditionName/GetPercentagePTypePlanList]", ex);
            }
            return dates;
        }
    }
}

/*
 * Overrides phone-interface data operations. Two insert overrides give a fresh parameter context
 * an empty database-version entry and then hand off to the base class. A commodity check runs a
 * stored procedure and turns its output code into error text. The sale detail report builds SQL in
 * a fixed order: grouping column, scope filters, product filter, template, date bounds, marker
 * stripping, then string.Format, before filling a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    partial class BusinessPhoneInterface : CMPJ_19_0
    {

        #region
        /// <summary>
        /// 新增/修改品牌 
        /// brand 品牌实体
        /// UpdateReason="" 修改原因
        /// DataType  "1 本店数据，2 下级门店数据，3 上级门店数据"
        /// return RetVal
        /// </summary>
        public override List<object> AddBtype(AddNewBtypeRootObject model, string UpdateReason, string Distance, string DataType)
        {
            // Stores a fresh context in the insertBtype member, and the empty database-version
            // entry is added to it before the base call runs.
            insertBtype = DbContextManager.GetDbContext();
            SqlDbParameters op = insertBtype;         
            op.Add(PropertyNames.DatabaseVersion, "");
            // The base method receives empty strings for the reason, distance and data type, not
            // the caller's arguments.
            return base.AddBtype(model, "", "", "");
        }

        public override List<object> InsertPtype(PTypeRootObject UPback)
        {
            // Same pattern as AddBtype, with the context kept in the insertPtype member.
            insertPtype = DbContextManager.GetDbContext();
            SqlDbParameters op = insertPtype;
            op.Add(PropertyNames.DatabaseVersion, "");
            return base.InsertPtype(UPback);
        }

        /// <summary>
        /// Returns an empty string when the check passes, otherwise the procedure's ErrMsg output
        /// or an exception message.
        /// </summary>
        public override string CheckCommodity(PTypeRootObject UPback)
        {
            string str = string.Empty;
            try
            {
                SqlDbParameters op = DbContextManager.GetDbContext();
                op.Add(PropertyNames.SubTenantID, SubTenant.SubTenantDecoding(UPback.SubTenantID));
                op.Add(PropertyNames.TDataType, DataType);
                // RetVal, ErrMsg and PTypeDetailsMinimumFormat are output parameters, read back
                // from op only after the procedure has run.
                op.Add(PropertyNames.RetVal, null, DbType.Int32, ParameterDirection.Output, null, null);
                op.Add(PropertyNames.ErrMsg, string.Empty, DbType.String, ParameterDirection.Output, null, null);
                op.Add(PropertyNames.PTypeDetailsMinimumFormat, string.Empty, DbType.String, ParameterDirection.Output, null, null);
                using ( DbContext db = SQLHelper.Dispense(3, UPback.SubTenantID))
                {
                    db.ExecuteNonQueryA(ConstantValues.CMBPProcName_NewPTypeCheck, op, null);
                }
                // ErrMsg is read first and cleared only when RetVal equals CMBR_OK, so any other
                // code keeps the procedure's message.
                str = op.Get<string>(PropertyNames.ErrMsg);
                if (op.Get<int>(PropertyNames.RetVal) == (int)ConstantValues.CMBR_OK)
                {
                    str = string.Empty;
                }
            }
            catch (Exception ex)
            {
                // Failures while building, executing or reading parameters come back as text
                // rather than being thrown.
                str = ex.Message;
            }
            return str;
        }

        public override System.Data.DataTable GetSaleDetailReport(GetSaleDetailReportRootObject m)
        {
            string condition = string.Empty;
            string ptype_where = string.Empty;
            string detailunion_where = string.Empty;
            string groupby = string.Empty;
            string state = string.Empty;
            // Id selects the grouping column, so "vip_list" gives VIPTypeID, and an unmatched Id
            // leaves groupby empty.
            switch (m.Id.Trim())
            {
                case "btype_list":
                    groupby = IDName.BTypeID;
                    break;
                case "vip_list":
                    groupby = IDName.VIPTypeID;
                    break;
                case "ptype_list":
                    groupby = IDName.PTypeID;
                    break;
                case "g":
                    groupby = IDName.GroupID;
                    break;
                case "pbrand_list":
                    groupby = IDName.BrandID1;
                    break;
                default:
                    groupby = string.Empty;
                    break;
            }

            // The first call limits the scope to sale-type items, and the next call extends that
            // same text with a BTypeID restriction scoped by tenant.
            state = SqlBuilder.GetInSql(this, GetSearch(m), PropertyNames.SKTypeID, ((int)ConstantValues.CMBM_SALE), PropertyNames.FHTypeID, new SubTenant(m.SubTenantID));

            //供应商
            state = SqlBuilder.GetInSql(this, state, PropertyNames.BTypeID, PropertyNames.TYPEID, PropertyNames.SubTenantID, new SubTenant(m.TenantID));

            ptype_where = SqlBuilder.GetPtypeMulityWhere(this, m, false);
            detailunion_where = SqlBuilder.GetDetailUnionMulityWhere(this, m);

            // Products must be enabled, and the scope filter text is appended after that term.
            ptype_where = string.Format("{0} {1} {2}", ptype_where, " and "+ PropertyNames.IsEnable+"=1", state); //启用

            if (!string.IsNullOrEmpty(m.Favorable))
            {
                switch (m.Favorable)
                {
                    case "Disc":
                        // Disc is the only case that uses less-than. The others require an exact
                        // ForGift value, and an unknown Favorable adds no filter.
                        ptype_where = string.Format("{0} and {1}<{2}", ptype_where, PropertyNames.Disc, (int)ConstantValues.CMBM_DISC);
                        break;

                    case "Present":
                        // With Favorable "Present", ptype_where ends with " and ForGift=" followed
                        // by CMBM_PRESENT.
                        ptype_where = string.Format("{0} and {1}={2}", ptype_where, PropertyNames.ForGift, (int)ConstantValues.CMBM_PRESENT);
                        break;

                    case "Class":
                        ptype_where = string.Format("{0} and {1}={2}", ptype_where, PropertyNames.ForGift, (int)ConstantValues.CMBM_CLASS);
                        break;
                    case "Below":
                        ptype_where = string.Format("{0} and {1}={2}", ptype_where, PropertyNames.ForGift, (int)ConstantValues.CMBM_BELOW);
                        break;
                    default :
                        break;
                }
            }

            condition = SqlBuilder.GetDSSaleReportSql(this, m, groupby);
            // BegDate and EndDate are substituted in the template as the lower and upper bounds on
            // TDate.
            condition = SqlBuilder.GetDetailUnionWhereSql(this, condition, PropertyNames.TDate, "BegDate", ">=", ConstantValues.DateReplaceCondition, (int)ConstantValues.CMBDT_DATE, m.SubTenantID, m.TenantID);
            condition = SqlBuilder.GetDetailUnionWhereSql(this, condition, PropertyNames.TDate, "EndDate", "<=", ConstantValues.DateReplaceCondition, (int)ConstantValues.CMBDT_DATE, m.SubTenantID, m.TenantID);
            #region 动态拼接sql条件
            // The text Id+key+val wrapped in frMark and enMark is replaced by the same text
            // without the marks.
            string strSqlCondition = (m.Id) + m.Where.key + m.Where.val;
            condition = condition.Replace(PropertyNames.frMark + strSqlCondition + PropertyNames.enMark, strSqlCondition);
            #endregion
            // Placeholders {0} to {5} in the template take these six values, and any literal brace
            // in the template must be doubled or Format throws.
            string sql = string.Format(condition, SqlBuilder.GetMaxDecValueSQL(), ptype_where, detailunion_where, PropertyNames.DecDigit,ConstantValues.CMBM_BUSINESS,ConstantValues.CMBM_PROHIBIT);

            return GetDataTable( ConstantValues.AdapterGetSaleDetailReport, m.SubTenantID, sql);
        }
        #endregion
    }
}

/*
 * Turns barcode and type data sent by phone or PDA clients into SQL statements built from format
 * templates, and runs them against the database named by the caller. The save methods put a reset
 * statement first and then one insert per barcode row, and send the whole batch in a single call.
 * The update methods format one type id into an update template and run it. The base-class queries
 * bind a machine number or a request model as parameters and return a DataTable, with an empty
 * table passed as the default.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// A8客户端开单
    /// </summary>
    internal partial class ERPA8Top_98_3 : BasePhoneInterface
    {


        


        #region <<PDA 采购+退货 暂存接口
        /// <summary>
        /// PDA采购+退货 保存  PUnitEntryCodeS
        /// </summary>
        /// <param name="unitList">条码集合</param>
        ///  <param name="DbName">数据库名称</param>
        /// <param name="EditionName">版次名称</param>
        protected void PUnitEntryCodeS(List<Model.JsonClass.UnitList> unitList, string DbName, string EditionName,string ptypeId)
        {
            // Rows run in the order added, so the reset built from ptypeId and EditionName runs
            // before any barcode row is added back.
            List<string> rowList = CreateTemplist();
            string IsSpec = "0";
            rowList.Add(string.Format(reductupdate, ptypeId, EditionName));
            for (int j = 0; j < unitList.Count; j += 1)
            {
                foreach (Model.JsonClass.BarCodeData item in unitList[j].BarCodeDatas)     //子表
                {
                    // Barcodes with a null or empty type id make no row at all.
                    if (!string.IsNullOrEmpty(item.BarCodeTypeID))   //料品条码
                    {
                        // A barcode whose InitCode is "数量" gives two rows: first one with "2" and
                        // IsSpec "2", then the common row with "1", which still carries IsSpec
                        // "2". Any other InitCode gives only the "1" row with IsSpec "0".
                        if (string.Equals(item.InitCode, "数量"))//判断料品条码 SEQ 显示数量
                        {
                            IsSpec = "2";
                            rowList.Add(string.Format( reduceaddsInfo, "2", ptypeId, unitList[j].Seq, item.BarCodeTypeID, IsSpec));
                        }
                        else
                        {
                            IsSpec = "0";
                        }
                        rowList.Add(string.Format( reduceaddsInfo, "1", ptypeId, unitList[j].Seq, item.BarCodeTypeID, IsSpec));
                    }
                }
            }
            // The whole list, including the reset row, goes to the database in one BaseSaveListT
            // call.
            int flag = MyDB.BaseSaveListT(SetCallingProject(), DbName, rowList);
        }
        #endregion
        #region <<物料单据类型条码清单暂存接口
        /// <summary>
        /// 物料单据类型条码清单暂存接口  Type_EntryCode_Ext
        /// </summary>
        /// <param name="BarCodeList">条码集合</param>
        ///  <param name="DbName">数据库名称</param>
        /// <param name="EditionName">版次名称</param>
        protected void PType_EntryCode_Ext(List<Model.JsonClass.BarCodeList> BarCodeList, string DbName, string EditionName, string PTypeID)
        {
            StringBuilder sb = new StringBuilder();
            string IsSpec = "0";
            // An empty list skips the reset as well, so existing rows stay untouched when no
            // barcodes are sent.
            if (BarCodeList.Count > 0)
            {
                sb.AppendFormat(reductionpType, PTypeID);
                for (int j = 0; j < BarCodeList.Count; j += 1)
                {
                    // IsSpec is reset for each barcode so a flag from an earlier special item does
                    // not carry over.
                    IsSpec = "0";
                    if (string.Equals(BarCodeList[j].srtBarcodeType, "9"))//特殊料品标识
                    {
                        IsSpec = "1";
                    }
                    // InitCode goes straight into the SQL text, so a null becomes an empty string
                    // and each single quote is doubled, e.g. O'Neil becomes O''Neil.
                    sb.AppendFormat(addpType, PTypeID, (BarCodeList[j].InitCode ?? string.Empty).Replace("'", "''"), IsSpec);
                }
                // The reset and all insert statements run as one Execute call, and the context is
                // disposed when it ends.
                using (DbContext Db = DbContext.CreateContext(Config.ConnectionString, DbName))
                {
                    int err = Db.Execute(sb.ToString());
                }
            }
        }
        #endregion


        

        #region <<物料单据类型更新接口
        /// <summary>
        /// 物料单据类型更新接口  UpdatePtypeUpdateTag
        /// </summary>
        /// <param name="DbName">数据库名称</param>
        public void UpdatePtypeUpdateTag(string DbName, string typeid)
        {
            // The id is placed straight into the SQL template instead of being bound as a
            // parameter; a null typeid throws on ToString before any database work.
            string updateStr = string.Format(updatepTypeTag, typeid.ToString());
            int flag = MyDB.BaseSaveT(DbES.DB(DbName), updateStr);
        }

        public void UpdateBtypeUpdateTag(string DbName, string typeid)
        {
            string updateStr = string.Format(updatebTypeTag, typeid.ToString());
            // The catch rethrows with a bare throw, so the caller gets the original exception and
            // its stack trace.
            try
            {
                using (var Db = DbContext.CreateContext(Config.ConnectionString, DbName))
                {
                    int err = Db.Execute(updateStr);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region <<更新切换电话客户端通讯
        /// <summary>
        /// 更新切换电话客户端通讯
        /// </summary>
        /// <returns>flag</returns>
        public string UpdateIsService(string DbName, string ParId)
        {
            string flag = "";
            using (var Db = DbContext.CreateContext(Config.ConnectionString, DbName))
            {
                // ParId is bound as a named parameter, and the string from the query replaces the
                // initial empty flag, which is what the method returns.
                flag = Db.ExecuteSingle<string>("", ERPA8SQLCode.updateIsService, new { ParId = ParId });
            }
            return flag;
        }
        #endregion

        #region <<获取切换服务设置信息
        #endregion

        #region <<获取是否检验批有已审核记录
        #endregion
    }
    public abstract partial class BasePhoneInterface
    {
        /// <summary>
        /// 获取切换服务设置信息
        /// </summary>
        /// <returns>DataTable</returns>
        public virtual DataTable GetCheckPhoneBType(Model.JsonClass.GetCheckPhoneBTypeObject back)
        {
            // The fragments match rows whose Fv09 is 1, 2 or 3 and whose Fv04 equals the machine
            // number.
            string[] conditions = new string[]{
                        " and ( (b.Fv09 = 1  and b.Fv04 = ",
                        "@MachineNo",
                        "  ) or (b.Fv09 = 2   and   b.Fv04 = ",
                        "@MachineNo",
                        " ) or (b.Fv09 = 3   and     b.Fv04 = ",
                        "@MachineNo",
                        " )) "
            };
            string sqlStr = WhereSql(conditions);
            IDataParameter[] sqlParameters = DBOperate.CreateSqlParameters(1);
            // One parameter is enough because all three @MachineNo placeholders refer to the same
            // name.
            sqlParameters[0] = DBOperate.CreateMySqlParameter("@MachineNo", back.MachineNo);
            return MyDB.Select(DbES.DB(back.DBName), sqlStr.ToString(), sqlParameters, DBCommon.NewDataTable());
        }
        /// <summary>
        /// 获取是否检验批 有已审核记录
        /// </summary>
        /// <returns>DataTable</returns>
        public virtual DataTable IsNoApproved(Model.JsonClass.GetApprovedRootObject model)
        {
            DataTable defaultValue = DBCommon.NewDataTable();
            // Only machine number "Top" uses this query; any other value goes to GetApproved.
            if (string.Equals(model.machineNo, "Top"))
            {
                IDataParameter[] sqlParameters = DBOperate.CreateSqlParameters(13);
                // In this branch @posId always holds "Top", because the check above has already
                // matched machineNo.
                sqlParameters[0] = DBOperate.CreateMySqlParameter("@posId", model.machineNo);
                sqlParameters[1] = DBOperate.CreateMySqlParameter("@unitCode", model.unitCode);
                sqlParameters[2] = DBOperate.CreateMySqlParameter("@barCode", model.barCode);
                sqlParameters[3] = DBOperate.CreateMySqlParameter("@MOBarCode", model.MOBarCode);
                sqlParameters[4] = DBOperate.CreateMySqlParameter("@tbType", model.tbType);
                sqlParameters[5] = DBOperate.CreateMySqlParameter("@ptype", model.ptype);
                sqlParameters[6] = DBOperate.CreateMySqlParameter("@bType", model.bType);
                sqlParameters[7] = DBOperate.CreateMySqlParameter("@billCode", model.billCode);
                sqlParameters[8] = DBOperate.CreateMySqlParameter("@currentbTypeId", model.currentbTypeID);
                sqlParameters[9] = DBOperate.CreateMySqlParameter("@currentpTypeId", model.currentpTypeID);
                sqlParameters[10] = DBOperate.CreateMySqlParameter("@currentpTypeId", model.UserCode);
                // @IsOpenTopNo190 is always bound to an empty string.
                sqlParameters[11] = DBOperate.CreateMySqlParameter("@IsOpenTopNo190", "");
                sqlParameters[12] = DBOperate.CreateMySqlParameter("@pqaPram", model.pqa);
                return MyDB.Select(DbES.DB(model.DBName), ERPA8SQLCode.GetApprovedOf8Top, sqlParameters,  defaultValue);
            }
            else
            {
                return GetApproved(model);
            }
        }
    }
}

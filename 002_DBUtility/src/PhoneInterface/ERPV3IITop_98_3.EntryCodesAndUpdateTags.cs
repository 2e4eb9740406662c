/*
 * Writes product barcode (entry code) rows and related tags, and reads or checks customer and
 * order data, each time against the connection returned by DBHelpNForErp.baseDBConnection for the
 * given database name. Most methods build SQL text and embed caller values after passing them
 * through EscapeSqlValue; UpdateIsService and IsNoApproved bind values as parameters instead. The
 * methods share no state and need no particular call order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using Dapper;
using Model;
using Newtonsoft.Json;
using static Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    public partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        protected void PUnitEntryCodeS(List<UnitList> unitList,string DbName,string EditionName,String ptypeId)
        {
            List<string> sqlList = new List<string>();
            var isErrot = "0";
            // isErrot is still "0" at this point, so the product-level call always passes
            // @userType=0.
            string sql = $"exec ERPV2_10_14_7PAddUnitEntryCodeS_Type @PtypeId='{EscapeSqlValue(ptypeId)}',@userType={isErrot}";
            sqlList.Add(sql);
            for (int k = 0; k < unitList.Count; k = k + 1)
            {
                foreach (var item in unitList[k].BarCodeList)
                {
                    // Null or empty barcodes are skipped and add no call to the list.
                    if (!string.IsNullOrEmpty(item.BarCode))
                    {
                        if (item.Eanstore == "1") 
                        {
                            isErrot = "1";
                            sqlList.Add("exec ERPV2_10_5_2PUnitEntryCode @PtypeId='"+ EscapeSqlValue(ptypeId)+ "',@Unit='" + EscapeSqlValue(unitList[k].Unit) + "',@barcode='" +
                                EscapeSqlValue(item.BarCode) + "',@userType =" + isErrot);
                        }
                        else {
                            isErrot = "0";
                        }
                        sqlList.Add("exec ERPV2_10_5_2PUnitEntryCode @PtypeId='" + EscapeSqlValue(ptypeId) + "',@Unit='" + EscapeSqlValue(unitList[k].Unit) + "',@barcode='" +
                                EscapeSqlValue(item.BarCode) + "',@userType =" + isErrot);
                    }
                }
            }
            var err = DbHelperSQLP.ExecuteList(DBHelpNForErp.baseDBConnection(DbName), sqlList);
        }

        //条码批量保存
        protected void PType_EntryCode_Ext(List<BarCodeList> BarCodeList, string DbName, string EditionName, string PTypeID)
        { 
            // All statements go into one builder so they reach the database as a single batch.
            StringBuilder StrSQL = new StringBuilder();
            string isEanstore = "0";
            // An empty list does nothing, so the product's existing entry codes are kept rather
            // than cleared.
            if (BarCodeList.Count > 0)
            { 
                // The delete comes before the inserts so that the list replaces every stored entry
                // code for this product.
                StrSQL.AppendFormat("delete PType_EntryCode where PTypeID='{0}'", EscapeSqlValue(PTypeID));
                for (int i = 0; i < BarCodeList.Count; i++)
                {
                    // Reset for each item, so any Eanstore value other than "1" is stored as "0".
                    isEanstore = "0";
                    if (BarCodeList[i].Eanstore == "1")
                    {
                        isEanstore = "1";
                    }

                    StrSQL.AppendFormat("insert into PType_EntryCode (PTypeID,EntryCode,Eanstore) values('{0}','{1}','{2}')",
                                EscapeSqlValue(PTypeID), EscapeSqlValue(BarCodeList[i].EntryCode), isEanstore
                        );
                }
                using (var dbContext = new DbContext(DBHelpNForErp.baseDBConnection(DbName)))
                {
                    var res = dbContext.Execute(StrSQL.ToString());
                }
            }
        }
        /// <summary>
        /// 更新商品对接该表ptype_EntryCode
        /// </summary>
        public void UpdatePtypeUpdateTag(string DbName, string typeid)
        {
          
            // Inserts at most one row, and only when the product is not yet in ptype_EntryCode and
            // its pUnit_Vouch aggregate matches the listed Flag with EANCodeFlag 1. The TypeID
            // doubles as the EntryCode and Quality goes into Effectivedata. A product with no
            // pUnit_Vouch rows gets a null b.Flag, fails the IN test, and is not inserted.
            string strSql = string.Format(@" 
              INSERT INTO ptype_EntryCode(PTypeID,EntryCode,eanstore,Eanstore_Effective,Effectivedata,FlagError ,chrTag)
              SELECT a.TypeID,a.TypeID,0,0,a.Quality,0,1 FROM ptype a left join (select PTypeId,Max(Flag) Flag,Max(EANCodeFlag) EANCodeFlag from pUnit_Vouch Group by PtypeId) b
              on a.Typeid =b.ptypeid 
              where a.typeid not in(SELECT PTypeID FROM ptype_EntryCode) and b.Flag in (417758) and b.EANCodeFlag= 1 and a.typeid='{0}'
                ", EscapeSqlValue(typeid));
            // The affected-row count is 0 whenever the conditions above exclude the product.
            int err = DbHelperSQLP.ExecuteSql(DBHelpNForErp.baseDBConnection(DbName), strSql);

        }
        /// <summary>
        /// 更新往来单位对接到该表BEntryCode
        /// </summary>
        public void UpdateBtypeUpdateTag(string DbName, string typeid)
        {
                string strSql = $@"exec ERPV2_10_5_2P UpdateBtypeUpdateTag '{EscapeSqlValue(typeid)}'";
            try
            {
                // Any failure from opening the context or executing the statement reaches the
                // caller unchanged.
                using (var dbContext = new DbContext(DBHelpNForErp.baseDBConnection(DbName)))
                {
                    int aa = dbContext.Execute(strSql);
                }
            }
            catch (Exception)
            {

                throw;
            }


        }

        /// <summary>
        /// 服务
        /// </summary>
        public string UpdateIsService(string DbName, string ParId )
        { 
             var res="";
            
            // Returns Bj and YBText joined by '^', with YBText converted to NVARCHAR first.
            string sql = @" select Bj+'^'+Convert(NVARCHAR,YBText) YB from BType_Part WHERE ParID=@parId --and @BType IN (1,2)'
                ";
            using (var dbContext = new DbContext(DBHelpNForErp.baseDBConnection(DbName)))
            {
 
                // ParId is bound as @parId, so it needs no quote escaping.
                res =dbContext.ExecuteSingle<string>("0", sql, new { parId = ParId});
            }
 
            return res;
        }

        public override DataTable GetCheckPhoneBType( GetCheckPhoneBTypeObject back)
        {
            // The array holds the procedure name followed by three pairs. Each pair is back.Name
            // with a column to match: ChrID, Name and ShortName. SetBatchSQL turns the array into
            // the executed SQL.
            string[] param = new string[7];
            param[0] = "ERPV2_10_5_2P_ADDSelBType";
            param[1] = back.Name;
            param[2] = "ChrID";
            param[3] = back.Name;
            param[4] = "Name";
            param[5] = back.Name;
            param[6] = "ShortName";
 
            string sql = DBUtility.CommonDBOperation.SetBatchSQL(param);
            DataTable ds = SqlBuild.GetDataTable(DBHelpNForErp.baseDBConnection(back.DbName), sql, new DataTable());
            return ds;
        }


        /// <summary>
        /// 未审核订单不允许上传收款信息和客户经理
        /// </summary>
        public override DataTable IsNoApproved(GetApprovedRootObject model)
        {
            DataTable errotable = new DataTable();
            // Only approved == "1" runs the approval procedure; any other value, including null,
            // goes to CallBackWriteDebug.
            if (model.approved == "1")
            {
                // @ComPetitionPrice is always sent as "0", and @rebate takes model.Type.
                IDataParameter[] param = {
                  new System.Data.SqlClient.SqlParameter("@ChrClassNO",  model.Source_ChrClassNO),
                  new System.Data.SqlClient.SqlParameter("@Source_ChrVouchNO",model.Source_ChrVouchNO),
                  new System.Data.SqlClient.SqlParameter("@ID",model.ID),
                  new System.Data.SqlClient.SqlParameter("@username",model.UserName),
                  new System.Data.SqlClient.SqlParameter("@YYGDS",model.YYGDS),
                  new System.Data.SqlClient.SqlParameter("@YYGids",model.YYGids),
                  new System.Data.SqlClient.SqlParameter("@userids",model.userid),
                  new System.Data.SqlClient.SqlParameter("@IntFlag",model.IntFlag),
                  new System.Data.SqlClient.SqlParameter("@BJ",model.BJ),
                  new System.Data.SqlClient.SqlParameter("@ptypeid",model.TypeId),
                  new System.Data.SqlClient.SqlParameter("@PetitonNumber",model.Number),
                  new System.Data.SqlClient.SqlParameter("@ComPetitionPrice","0"),
                  new System.Data.SqlClient.SqlParameter("@rebate",model.Type)
                };
                return DbHelperSQLP.RunProceduresDt(DBHelpNForErp.baseDBConnection(model.DbName), "ERPV2_10_5_2P_Approved_system", param, errotable);
            }

            return CallBackWriteDebug(model);

        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Neil becomes O''Neil. A null value returns null, and any non-string value is converted
        /// with ToString first.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return value == null ? null : value.ToString().Replace("'", "''");
        }
    }
}

/*
 * Fills the phone-side data for a price type, either through an update request or through local
 * fill steps that fall back to the base class. It also builds a SQL query that lists workshop
 * items with their part type and type name.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;

namespace DBUtility.PhoneInterface
{
    partial class LegacyPhoneExporter : AccessoryBillPhoneInterface
    {
        public LegacyPhoneExporter()
        { }

        public override bool Belrator_PriceType_BasicInfoData_FillSqlite(string DbName, string connectstr, string typeid, string EditionName, string xiwamaxnumber, ArrayList TN)
        {
            // Sync is on only when the setting reads exactly "1"; any other value sends the call
            // past the update branch.
            bool sflag = GetSelectcCsetValue("DataSynchronizationForPhone") == "1";

            if (TN == null)
            {
                // A null TN is loaded here, so the Contains check below always has a list.
                TN = getTemplatenumInfo();
            }

            if (sflag && TN.Contains("wlttemplate"))
            {
                int WLTtemplate = TN.IndexOf("wlttemplate");

                //判断有更新
                if (GetViceRequest_RequestESUpdate(DbName, typeid, xiwamaxnumber))
                {
                    //执行更新
                    return Belrator_PriceType_BasicInfoData(DbName, typeid, EditionName, xiwamaxnumber, TN) > 0;
                }
            }

            DataTable zc_ComputerFirms = getAllCarInServerSideTable();

            // The fill call is placed before "&& sflag" so it runs even when sflag is already
            // false.
            sflag = FillSqlite_TecStand(DbName, connectstr, typeid) && sflag;

            //读取【镶嵌选项】数据
            sflag = GetInlayInfoBySqlite(DbName, connectstr, typeid) && sflag;

            // True is returned only when sync is on and both fill steps succeeded; otherwise the
            // base class fills the data.
            if (sflag)
            {
                return true;
            }

            return base.Belrator_PriceType_BasicInfoData_FillSqlite(DbName, connectstr, typeid, EditionName, xiwamaxnumber, TN);
        }

        /// <summary>
        /// 获取工艺项和工艺项关联信息
        /// </summary>
        /// <returns></returns>
        public new DataTable GetWorkShopCYList(string DbName, string strWhere)
        {
            //组装查询语句
            if (string.IsNullOrEmpty(strWhere)) strWhere = "1=1";
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" select wcm.WorkShopID,wcm.WSName,wcm.WSSName,wcm.InOutBack,wcm.MatchObject, ");
            strSql.Append("        wcm.MatchObjectID,wcm.UnitID,wcm.WSPrice ,reps.PartType as Btypeid,bt.Btypename ");
            strSql.Append(" from RD" + DbName + ".dbo.RDWorkShopCYItemMain as wcm ");
            strSql.Append(" inner join RD" + DbName + ".dbo.RDpType as rpt on wcm.WorkShopID=rpt.Ptypeid ");
            strSql.Append(" left join RD" + DbName + ".dbo.RDEOStyleOption as reps on rpt.Ptypeid=reps.RelatedPartID ");
            strSql.Append(" left join RD" + DbName + ".dbo.RDBtype as bt on reps.PartType=bt.Btypeid ");
            strSql.Append(" left join RD" + DbName + ".dbo.RDWorkShopCYItemAuxiliary as wca on wcm.WorkShopID=wca.WorkShopID ");
            // An empty strWhere became "1=1" above, so with no filter every joined row is
            // returned.
            strSql.Append(" where " + strWhere);

            // Only the first result table of the query is returned.
            return DbHelperSQL.getOracleServerDbHelperInstance().Query(strSql.ToString()).Tables[0];
        }
    }
}

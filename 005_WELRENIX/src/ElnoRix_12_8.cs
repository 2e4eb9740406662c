/*
 * Builds one SQL batch from the caller's SqlStr followed by a fixed series of script strings taken
 * from nine InstallDataScript groups: LineStore, WMS3, STM, TMS, MWMS, DMS, DTMS, MDM and MWMS2.
 * The combined text is placed into the LineStore template by String.Format. It is then written to
 * the update log and run as a single command through _sqlSugarClient. The returned bool reports
 * only whether that command's result was non-zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ClassLibraryMD;

namespace WELRENIX
{
    /// <summary>
    /// PDA/Top系统数据库初始化表语句
    /// 升级12.8的表结构
    /// </summary>
    partial class ElnoRix_12_8 : BasePhoneInterface
    {
        /// <summary>
        /// 初始化（升级）WMSV3数据库表，只初始化表结构
        /// </summary>
        /// <param name="SqlStr">sql语句，用于若存在表就删除存储过程、自定义标量函数</param>
        /// <param name="InstallData">是否需要初始化数据</param>
        /// <returns></returns>
        public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData)
        {
            // Holds 81 script strings in nine blocks, one block per table kind, each with one
            // entry per script group in the same group order. The list order is the execution
            // order: every MOB_Resource script runs before any button script, and so on down to
            // Driver_List_Details. In the interface and interface-detail blocks the member differs
            // by group: MWMS and MWMS2 use BD_OUT and BD_OUTDetail, MDM uses T_INV_MOV for the
            // interface, and WMS3, TMS, DMS and DTMS use OutOrIn_List. Adding a group means adding
            // an entry in every block at the matching position.
            List<string> HsqlInstallData = new List<string>
                {
                    //MOB_Resource资源表
                    InstallDataScript.LineStore.sql_table_MOB_Resource_info
                    ,InstallDataScript.WMS3.sql_table_MOB_Resource_info
                    ,InstallDataScript.STM.sql_table_MOB_Resource_info
                    ,InstallDataScript.TMS.sql_table_MOB_Resource_info
                    ,InstallDataScript.MWMS.sql_table_MOB_Resource_info
                    ,InstallDataScript.DMS.sql_table_MOB_Resource_info
                    ,InstallDataScript.DTMS.sql_table_MOB_Resource_info
                    ,InstallDataScript.MDM.sql_table_MOB_Resource_info
                    ,InstallDataScript.MWMS2.sql_table_MOB_Resource_info

                    //操作按钮表
                    ,InstallDataScript.LineStore.sql_table_OutOrInME_THIS_button
                    ,InstallDataScript.WMS3.sql_table_OutOrInME_THIS_button
                    ,InstallDataScript.STM.sql_table_OutOrInME_THIS_button
                    ,InstallDataScript.TMS.sql_table_OutOrInME_THIS_button
                    ,InstallDataScript.MWMS.sql_table_OutOrInME_THIS_button
                    ,InstallDataScript.DMS.sql_table_OutOrInME_THIS_button
                    ,InstallDataScript.DTMS.sql_table_OutOrInME_THIS_button
                    ,InstallDataScript.MDM.sql_table_OutOrInME_THIS_button
                    ,InstallDataScript.MWMS2.sql_table_OutOrInME_THIS_button

                    //MobJsonConfig
                    ,InstallDataScript.LineStore.sql_table_MobJsonConfig
                    ,InstallDataScript.WMS3.sql_table_MobJsonConfig
                    ,InstallDataScript.STM.sql_table_MobJsonConfig
                    ,InstallDataScript.TMS.sql_table_MobJsonConfig
                    ,InstallDataScript.MWMS.sql_table_MobJsonConfig
                    ,InstallDataScript.DMS.sql_table_MobJsonConfig
                    ,InstallDataScript.DTMS.sql_table_MobJsonConfig
                    ,InstallDataScript.MDM.sql_table_MobJsonConfig
                    ,InstallDataScript.MWMS2.sql_table_MobJsonConfig

                    //MobJsonConfig_MakeUp
                    ,InstallDataScript.LineStore.sql_table_MobJsonConfig_MakeUp
                    ,InstallDataScript.WMS3.sql_table_MobJsonConfig_MakeUp
                    ,InstallDataScript.STM.sql_table_MobJsonConfig_MakeUp
                    ,InstallDataScript.TMS.sql_table_MobJsonConfig_MakeUp
                    ,InstallDataScript.MWMS.sql_table_MobJsonConfig_MakeUp
                    ,InstallDataScript.DMS.sql_table_MobJsonConfig_MakeUp
                    ,InstallDataScript.DTMS.sql_table_MobJsonConfig_MakeUp
                    ,InstallDataScript.MDM.sql_table_MobJsonConfig_MakeUp
                    ,InstallDataScript.MWMS2.sql_table_MobJsonConfig_MakeUp

                    //界面列表模块
                    ,InstallDataScript.LineStore.sql_table_OutOrIn_list_tittle
                    ,InstallDataScript.WMS3.sql_table_OutOrIn_list_tittle
                    ,InstallDataScript.STM.sql_table_OutOrIn_list_tittle
                    ,InstallDataScript.TMS.sql_table_OutOrIn_list_tittle
                    ,InstallDataScript.MWMS.sql_table_OutOrIn_list_tittle
                    ,InstallDataScript.DMS.sql_table_OutOrIn_list_tittle
                    ,InstallDataScript.DTMS.sql_table_OutOrIn_list_tittle
                    ,InstallDataScript.MDM.sql_table_OutOrIn_list_tittle
                    ,InstallDataScript.MWMS2.sql_table_OutOrIn_list_tittle

                    //界面
                    ,InstallDataScript.LineStore.sql_table_OutOrIn_List_Head
                    ,InstallDataScript.WMS3.sql_table_OutOrIn_List
                    ,InstallDataScript.STM.sql_table_OutOrIn_List_Head
                    ,InstallDataScript.TMS.sql_table_OutOrIn_List
                    ,InstallDataScript.MWMS.sql_table_BD_OUT
                    ,InstallDataScript.DMS.sql_table_OutOrIn_List
                    ,InstallDataScript.DTMS.sql_table_OutOrIn_List
                    ,InstallDataScript.MDM.sql_table_T_INV_MOV
                    ,InstallDataScript.MWMS2.sql_table_BD_OUT

                    //界面明细
                    ,InstallDataScript.LineStore.sql_table_OutOrIn_Details
                    ,InstallDataScript.WMS3.sql_table_OutOrIn_Details
                    ,InstallDataScript.STM.sql_table_OutOrIn_Details
                    ,InstallDataScript.TMS.sql_table_OutOrIn_Details
                    ,InstallDataScript.MWMS.sql_table_BD_OUTDetail
                    ,InstallDataScript.DMS.sql_table_OutOrIn_Details
                    ,InstallDataScript.DTMS.sql_table_OutOrIn_Details
                    ,InstallDataScript.MDM.sql_table_OutOrIn_Details
                    ,InstallDataScript.MWMS2.sql_table_BD_OUTDetail

                    //司机条码
                    ,InstallDataScript.LineStore.sql_table_Driver_List_Head
                    ,InstallDataScript.WMS3.sql_table_Driver_List_Head
                    ,InstallDataScript.STM.sql_table_Driver_List_Head
                    ,InstallDataScript.TMS.sql_table_Driver_List_Head
                    ,InstallDataScript.MWMS.sql_table_Driver_List_Head
                    ,InstallDataScript.DMS.sql_table_Driver_List_Head
                    ,InstallDataScript.DTMS.sql_table_Driver_List_Head
                    ,InstallDataScript.MDM.sql_table_Driver_List_Head
                    ,InstallDataScript.MWMS2.sql_table_Driver_List_Head

                    ,InstallDataScript.LineStore.sql_table_Driver_List_Details
                    ,InstallDataScript.WMS3.sql_table_Driver_List_Details
                    ,InstallDataScript.STM.sql_table_Driver_List_Details
                    ,InstallDataScript.TMS.sql_table_Driver_List_Details
                    ,InstallDataScript.MWMS.sql_table_Driver_List_Details
                    ,InstallDataScript.DMS.sql_table_Driver_List_Details
                    ,InstallDataScript.DTMS.sql_table_Driver_List_Details
                    ,InstallDataScript.MDM.sql_table_Driver_List_Details
                    ,InstallDataScript.MWMS2.sql_table_Driver_List_Details
                };

            //拼接sql语句
            SqlStr = HsqlInstallData.Aggregate(SqlStr, (current, script) => current + script);
            // The preceding Aggregate seeds with the caller's SqlStr and appends each script with
            // no separator, so each stored script must end cleanly on its own. For example, SqlStr
            // "A" with scripts "B" and "C" gives "ABC", and a template "X{0}Y" then yields
            // "XABCY". Because the batch is passed as a format argument, braces inside the scripts
            // are not parsed. Braces in the template itself must be escaped or form valid
            // placeholders, or String.Format throws FormatException. If the template has no {0},
            // the whole batch is left out of the final text.
            SqlStr = String.Format(InstallDataScript.LineStore.sql_table_all_dat_script, SqlStr);
            // The full final SQL is logged before it executes, so the text is recorded even when
            // the following call throws.
            this.AddUpdataLogHistory($"操作SQL:\r\n{SqlStr}");
            // There is no try/catch here, so a database error propagates to the caller instead of
            // producing false. Any non-zero count returned by ExecuteCommand, negative values
            // included, yields true, and only exactly zero yields false.
            return _sqlSugarClient.Ado.ExecuteCommand(SqlStr) != 0;
        }
    }
}

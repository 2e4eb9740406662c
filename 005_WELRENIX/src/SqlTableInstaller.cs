/*
 * Fills in this system's data-install script and runs it. The single override takes the inherited
 * InstallDataScript and splits it at semicolons. It then overwrites each odd-indexed piece from 21
 * through 289 with an insert statement built by one J_ object, and leaves every other piece as it
 * was. Every InsertSqlStr call in a run receives the same time-based identifier string. The
 * patched array is passed to CombineQueryString.combine and sent as one command through
 * WLTDBUtilityData.ExecuteNonQuery, whose affected-row count decides the returned flag.
 */
using System;
using DBUtility;
using ClassLibraryGJBZ;
using ClassLibraryGJBZ.com.warthog.ECS.DataAccess;
using System.Data.OleDb;
using ClassLibraryGJBZ.com.warthog.ECS.ActiveRecord;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace WELRENIX
{
    internal partial class SqlTableInstaller : SqlTableDataInstaller
    {
        #region 继承重写父类方法
        // 初始化时,自动安装数据
        public override bool Initial_SQLTableInstallData()
        {
            // The clock is read once into d so that every component of the identifier comes from
            // the same instant; reading DateTime.Now per component could mix values from two
            // different ticks.
            DateTime d = System.DateTime.Now;

            // Components are appended as plain integers without zero padding, so the length
            // varies. For example, month 3, day 5, hour 9, minute 7, second 4 and millisecond 45
            // contribute "3597445" after the year digits.
            string str_obj_id = d.Year.ToString() + d.Month.ToString() + d.Day.ToString() + d.Hour.ToString() + d.Minute.ToString() + d.Second.ToString() + d.Millisecond.ToString();
            // Split drops the semicolons, so each piece is a bare statement. The numeric indices
            // below depend on the fixed layout of InstallDataScript, which must yield at least 290
            // pieces or the assignments throw.
            string[] arrScripts = InstallDataScript.Split(';');//按标识来分割
            //本系统中对应的编号

            arrScripts[21] = J_adjl.InsertSqlStr(str_obj_id);
            // The index advances by two on every line, so the piece between two replaced slots
            // stays from the original script and only the J_ object supplying the statement
            // changes.
            arrScripts[23] = J_jdsy.InsertSqlStr(str_obj_id);
            arrScripts[25] = J_jdjl.InsertSqlStr(str_obj_id);
            arrScripts[27] = J_jdjl_ygrw.InsertSqlStr(str_obj_id);
            arrScripts[29] = J_jdjl_ywrw.InsertSqlStr(str_obj_id);
            arrScripts[31] = J_kfbg_sa.InsertSqlStr(str_obj_id);
            arrScripts[33] = J_zjsb.InsertSqlStr(str_obj_id);
            
            // The index, not the order of these lines, fixes where each generated statement lands.
            // Slots 35 through 49 take the next J_zjsb objects.
            arrScripts[35] = J_zjsb_sb.InsertSqlStr(str_obj_id);
            arrScripts[37] = J_zjsb_sbzj.InsertSqlStr(str_obj_id);
            arrScripts[39] = J_zjsb_created.InsertSqlStr(str_obj_id);
            arrScripts[41] = J_zjsb_excelh.InsertSqlStr(str_obj_id);
            arrScripts[43] = J_zjsb_excell.InsertSqlStr(str_obj_id);
            arrScripts[45] = J_zjsb_existsql.InsertSqlStr(str_obj_id);
            arrScripts[47] = J_zjsb_exporti.InsertSqlStr(str_obj_id);
            arrScripts[49] = J_zjsb_exporty.InsertSqlStr(str_obj_id);

            // An index past the end of the split array would throw IndexOutOfRangeException here
            // or on any later line. Nothing reaches the database until the execute call at the
            // end.
            arrScripts[51] = J_zjsb_filedata.InsertSqlStr(str_obj_id);
            arrScripts[53] = J_zjsb_filepath.InsertSqlStr(str_obj_id);
            arrScripts[55] = J_zjsb_h.InsertSqlStr(str_obj_id);
            arrScripts[57] = J_zjsb_isexists.InsertSqlStr(str_obj_id);
            arrScripts[59] = J_zjsb_isexport.InsertSqlStr(str_obj_id);
            arrScripts[61] = J_zjsb_isexportf.InsertSqlStr(str_obj_id);
            arrScripts[63] = J_zjsb_isexportv.InsertSqlStr(str_obj_id);
            arrScripts[65] = J_zjsb_issyn.InsertSqlStr(str_obj_id);

            // Slots 67 through 81 continue the same series with the same str_obj_id.
            arrScripts[67] = J_zjsb_l.InsertSqlStr(str_obj_id);
            arrScripts[69] = J_zjsb_lx.InsertSqlStr(str_obj_id);
            arrScripts[71] = J_zjsb_mk.InsertSqlStr(str_obj_id);
            arrScripts[73] = J_zjsb_mkcode.InsertSqlStr(str_obj_id);
            arrScripts[75] = J_zjsb_mkname.InsertSqlStr(str_obj_id);
            arrScripts[77] = J_zjsb_oper.InsertSqlStr(str_obj_id);
            arrScripts[79] = J_zjsb_opert.InsertSqlStr(str_obj_id);
            arrScripts[81] = J_zjsb_sjdw.InsertSqlStr(str_obj_id);

            // Slots 83 through 97 finish the non-view J_zjsb objects.
            arrScripts[83] = J_zjsb_sql.InsertSqlStr(str_obj_id);
            arrScripts[85] = J_zjsb_syn.InsertSqlStr(str_obj_id);
            arrScripts[87] = J_zjsb_synt.InsertSqlStr(str_obj_id);
            arrScripts[89] = J_zjsb_tj.InsertSqlStr(str_obj_id);
            arrScripts[91] = J_zjsb_typeid.InsertSqlStr(str_obj_id);
            arrScripts[93] = J_zjsb_typename.InsertSqlStr(str_obj_id);
            arrScripts[95] = J_zjsb_updated.InsertSqlStr(str_obj_id);
            arrScripts[97] = J_zjsb_viewfilepath.InsertSqlStr(str_obj_id);

            // Slots 99 to 105 still come from J_zjsb view objects, and slot 107 starts the
            // J_zjsbsmx series.
            arrScripts[99] = J_zjsb_viewh.InsertSqlStr(str_obj_id);
            arrScripts[101] = J_zjsb_viewl.InsertSqlStr(str_obj_id);
            arrScripts[103] = J_zjsb_viewsql.InsertSqlStr(str_obj_id);
            arrScripts[105] = J_zjsb_viewtj.InsertSqlStr(str_obj_id);
            arrScripts[107] = J_zjsbsmx.InsertSqlStr(str_obj_id);
            arrScripts[109] = J_zjsbsmx_createdt.InsertSqlStr(str_obj_id);
            arrScripts[111] = J_zjsbsmx_id.InsertSqlStr(str_obj_id);
            arrScripts[113] = J_zjsbsmx_lx.InsertSqlStr(str_obj_id);

            // Slots 115 through 129 continue J_zjsbsmx, each receiving the shared identifier.
            arrScripts[115] = J_zjsbsmx_name.InsertSqlStr(str_obj_id);
            arrScripts[117] = J_zjsbsmx_oper.InsertSqlStr(str_obj_id);
            arrScripts[119] = J_zjsbsmx_pjcode.InsertSqlStr(str_obj_id);
            arrScripts[121] = J_zjsbsmx_ptcode.InsertSqlStr(str_obj_id);
            arrScripts[123] = J_zjsbsmx_sbid.InsertSqlStr(str_obj_id);
            arrScripts[125] = J_zjsbsmx_scdw.InsertSqlStr(str_obj_id);
            arrScripts[127] = J_zjsbsmx_sfnw.InsertSqlStr(str_obj_id);
            arrScripts[129] = J_zjsbsmx_sflx.InsertSqlStr(str_obj_id);

            // Slots 131 through 145 continue the J_zjsbsmx series.
            arrScripts[131] = J_zjsbsmx_sfmk.InsertSqlStr(str_obj_id);
            arrScripts[133] = J_zjsbsmx_sfml.InsertSqlStr(str_obj_id);
            arrScripts[135] = J_zjsbsmx_sfname.InsertSqlStr(str_obj_id);
            arrScripts[137] = J_zjsbsmx_sfsfyw.InsertSqlStr(str_obj_id);
            arrScripts[139] = J_zjsbsmx_smby.InsertSqlStr(str_obj_id);
            arrScripts[141] = J_zjsbsmx_smcd.InsertSqlStr(str_obj_id);
            arrScripts[143] = J_zjsbsmx_smdw.InsertSqlStr(str_obj_id);
            arrScripts[145] = J_zjsbsmx_smdwmc.InsertSqlStr(str_obj_id);

            // Slots 147 through 161 continue the J_zjsbsmx series.
            arrScripts[147] = J_zjsbsmx_smfl.InsertSqlStr(str_obj_id);
            arrScripts[149] = J_zjsbsmx_smfp.InsertSqlStr(str_obj_id);
            arrScripts[151] = J_zjsbsmx_smfprs.InsertSqlStr(str_obj_id);
            arrScripts[153] = J_zjsbsmx_smfzx.InsertSqlStr(str_obj_id);
            arrScripts[155] = J_zjsbsmx_smfzxh.InsertSqlStr(str_obj_id);
            arrScripts[157] = J_zjsbsmx_smfzxj.InsertSqlStr(str_obj_id);
            arrScripts[159] = J_zjsbsmx_smjjd.InsertSqlStr(str_obj_id);
            arrScripts[161] = J_zjsbsmx_smjlid.InsertSqlStr(str_obj_id);

            // Slots 163 through 177 continue the J_zjsbsmx series.
            arrScripts[163] = J_zjsbsmx_smkssj.InsertSqlStr(str_obj_id);
            arrScripts[165] = J_zjsbsmx_smmc.InsertSqlStr(str_obj_id);
            arrScripts[167] = J_zjsbsmx_smmj.InsertSqlStr(str_obj_id);
            arrScripts[169] = J_zjsbsmx_smmq.InsertSqlStr(str_obj_id);
            arrScripts[171] = J_zjsbsmx_smno.InsertSqlStr(str_obj_id);
            arrScripts[173] = J_zjsbsmx_smnoold.InsertSqlStr(str_obj_id);
            arrScripts[175] = J_zjsbsmx_smny.InsertSqlStr(str_obj_id);
            arrScripts[177] = J_zjsbsmx_smqkrn.InsertSqlStr(str_obj_id);

            // Slots 179 through 193 continue the J_zjsbsmx series.
            arrScripts[179] = J_zjsbsmx_smsj.InsertSqlStr(str_obj_id);
            arrScripts[181] = J_zjsbsmx_smssmkid.InsertSqlStr(str_obj_id);
            arrScripts[183] = J_zjsbsmx_smstatus.InsertSqlStr(str_obj_id);
            arrScripts[185] = J_zjsbsmx_smstatus1.InsertSqlStr(str_obj_id);
            arrScripts[187] = J_zjsbsmx_smtc.InsertSqlStr(str_obj_id);
            arrScripts[189] = J_zjsbsmx_smtj.InsertSqlStr(str_obj_id);
            arrScripts[191] = J_zjsbsmx_smtjid.InsertSqlStr(str_obj_id);
            arrScripts[193] = J_zjsbsmx_smtjzl.InsertSqlStr(str_obj_id);

            // Slots 195 through 209 continue the J_zjsbsmx series.
            arrScripts[195] = J_zjsbsmx_smwzdw.InsertSqlStr(str_obj_id);
            arrScripts[197] = J_zjsbsmx_smwzdwmc.InsertSqlStr(str_obj_id);
            arrScripts[199] = J_zjsbsmx_smxb.InsertSqlStr(str_obj_id);
            arrScripts[201] = J_zjsbsmx_smxmid.InsertSqlStr(str_obj_id);
            arrScripts[203] = J_zjsbsmx_smxmmc.InsertSqlStr(str_obj_id);
            arrScripts[205] = J_zjsbsmx_smxmnp.InsertSqlStr(str_obj_id);
            arrScripts[207] = J_zjsbsmx_smxmxs.InsertSqlStr(str_obj_id);
            arrScripts[209] = J_zjsbsmx_smxzqh.InsertSqlStr(str_obj_id);

            // Slots 211 through 225 continue the J_zjsbsmx series.
            arrScripts[211] = J_zjsbsmx_smxzqhdm.InsertSqlStr(str_obj_id);
            arrScripts[213] = J_zjsbsmx_smydw.InsertSqlStr(str_obj_id);
            arrScripts[215] = J_zjsbsmx_smydwmc.InsertSqlStr(str_obj_id);
            arrScripts[217] = J_zjsbsmx_smzdmc.InsertSqlStr(str_obj_id);
            arrScripts[219] = J_zjsbsmx_smzdmj.InsertSqlStr(str_obj_id);
            arrScripts[221] = J_zjsbsmx_smzdmq.InsertSqlStr(str_obj_id);
            arrScripts[223] = J_zjsbsmx_smzdnm.InsertSqlStr(str_obj_id);
            arrScripts[225] = J_zjsbsmx_smzdnp.InsertSqlStr(str_obj_id);

            // Slots 227 through 241 continue the J_zjsbsmx series.
            arrScripts[227] = J_zjsbsmx_smzdnw.InsertSqlStr(str_obj_id);
            arrScripts[229] = J_zjsbsmx_smzdny.InsertSqlStr(str_obj_id);
            arrScripts[231] = J_zjsbsmx_smzdxb.InsertSqlStr(str_obj_id);
            arrScripts[233] = J_zjsbsmx_smzdxs.InsertSqlStr(str_obj_id);
            arrScripts[235] = J_zjsbsmx_smzydw.InsertSqlStr(str_obj_id);
            arrScripts[237] = J_zjsbsmx_smzydwmc.InsertSqlStr(str_obj_id);
            arrScripts[239] = J_zjsbsmx_sortid.InsertSqlStr(str_obj_id);
            arrScripts[241] = J_zjsbsmx_tbid.InsertSqlStr(str_obj_id);

            // Slots 243 and 247 close J_zjsbsmx, and slot 249 switches to J_zjsbtb and its objects
            // through 257.
            arrScripts[243] = J_zjsbsmx_typeid.InsertSqlStr(str_obj_id);
            arrScripts[245] = J_zjsbsmx_uuid.InsertSqlStr(str_obj_id);
            arrScripts[247] = J_zjsbsmx_zxh.InsertSqlStr(str_obj_id);
            arrScripts[249] = J_zjsbtb.InsertSqlStr(str_obj_id);
            arrScripts[251] = J_zjsbtb_name.InsertSqlStr(str_obj_id);
            arrScripts[253] = J_zjsbtb_sjdw.InsertSqlStr(str_obj_id);
            arrScripts[255] = J_zjsbtb_typeid.InsertSqlStr(str_obj_id);
            arrScripts[257] = J_zjsbtb_typename.InsertSqlStr(str_obj_id);

            // Slot 259 starts the J_zjsbzj series, which runs to the end of the replacements.
            arrScripts[259] = J_zjsbzj.InsertSqlStr(str_obj_id);
            arrScripts[261] = J_zjsbzj_created.InsertSqlStr(str_obj_id);
            arrScripts[263] = J_zjsbzj_desp.InsertSqlStr(str_obj_id);
            arrScripts[265] = J_zjsbzj_h.InsertSqlStr(str_obj_id);
            arrScripts[267] = J_zjsbzj_l.InsertSqlStr(str_obj_id);
            arrScripts[269] = J_zjsbzj_mk.InsertSqlStr(str_obj_id);
            arrScripts[271] = J_zjsbzj_name.InsertSqlStr(str_obj_id);
            arrScripts[273] = J_zjsbzj_oper.InsertSqlStr(str_obj_id);

            // Slot 289 is the last one replaced. Any pieces after it, like slots 0 to 20 and the
            // even slots, pass through exactly as split.
            arrScripts[275] = J_zjsbzj_opert.InsertSqlStr(str_obj_id);
            arrScripts[277] = J_zjsbzj_sfyc.InsertSqlStr(str_obj_id);
            arrScripts[279] = J_zjsbzj_tjh.InsertSqlStr(str_obj_id);
            arrScripts[281] = J_zjsbzj_tjl.InsertSqlStr(str_obj_id);
            arrScripts[283] = J_zjsbzj_typeid.InsertSqlStr(str_obj_id);
            arrScripts[285] = J_zjsbzj_typename.InsertSqlStr(str_obj_id);
            arrScripts[287] = J_zjsbzj_updated.InsertSqlStr(str_obj_id);
            arrScripts[289] = J_zjsbzj_zxh.InsertSqlStr(str_obj_id);

            // combine receives the whole array, untouched and replaced slots alike, and its single
            // result string is what gets executed as one command.
            string combinedString = CombineQueryString.combine(arrScripts);
            // As Initial_FillTable does, the method returns true when the script changed rows; a
            // script the database refuses throws.
            return WLTDBUtilityData.ExecuteNonQuery(combinedString) != 0;
        }

        #endregion
    }
}

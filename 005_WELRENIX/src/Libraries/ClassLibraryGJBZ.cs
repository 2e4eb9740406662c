namespace ClassLibraryGJBZ.com.warthog.ECS.DataAccess
{
    internal static class CombineQueryString
    {
        /// <summary>Joins the script pieces back with the ';' they were split on.</summary>
        public static string combine(string[] parts)
        {
            return string.Join(";", parts);
        }
    }

    internal static class WLTDBUtilityData
    {
        public static int ExecuteNonQuery(string sql)
        {
            return DBUtility.DbHelperSQL.ExecuteSql(sql);
        }
    }
}

namespace ClassLibraryGJBZ.com.warthog.ECS.ActiveRecord
{
    /// <summary>A record table of the install data: its insert of one record id.</summary>
    public abstract class ActiveRecordTable<T>
    {
        public static string InsertSqlStr(string objId)
        {
            return "insert into " + typeof(T).Name + "(obj_id) values('" + (objId ?? "").Replace("'", "''") + "')";
        }
    }

    public sealed class J_adjl : ActiveRecordTable<J_adjl> { }
    public sealed class J_jdjl : ActiveRecordTable<J_jdjl> { }
    public sealed class J_jdjl_ygrw : ActiveRecordTable<J_jdjl_ygrw> { }
    public sealed class J_jdjl_ywrw : ActiveRecordTable<J_jdjl_ywrw> { }
    public sealed class J_jdsy : ActiveRecordTable<J_jdsy> { }
    public sealed class J_kfbg_sa : ActiveRecordTable<J_kfbg_sa> { }
    public sealed class J_zjsb : ActiveRecordTable<J_zjsb> { }
    public sealed class J_zjsb_created : ActiveRecordTable<J_zjsb_created> { }
    public sealed class J_zjsb_excelh : ActiveRecordTable<J_zjsb_excelh> { }
    public sealed class J_zjsb_excell : ActiveRecordTable<J_zjsb_excell> { }
    public sealed class J_zjsb_existsql : ActiveRecordTable<J_zjsb_existsql> { }
    public sealed class J_zjsb_exporti : ActiveRecordTable<J_zjsb_exporti> { }
    public sealed class J_zjsb_exporty : ActiveRecordTable<J_zjsb_exporty> { }
    public sealed class J_zjsb_filedata : ActiveRecordTable<J_zjsb_filedata> { }
    public sealed class J_zjsb_filepath : ActiveRecordTable<J_zjsb_filepath> { }
    public sealed class J_zjsb_h : ActiveRecordTable<J_zjsb_h> { }
    public sealed class J_zjsb_isexists : ActiveRecordTable<J_zjsb_isexists> { }
    public sealed class J_zjsb_isexport : ActiveRecordTable<J_zjsb_isexport> { }
    public sealed class J_zjsb_isexportf : ActiveRecordTable<J_zjsb_isexportf> { }
    public sealed class J_zjsb_isexportv : ActiveRecordTable<J_zjsb_isexportv> { }
    public sealed class J_zjsb_issyn : ActiveRecordTable<J_zjsb_issyn> { }
    public sealed class J_zjsb_l : ActiveRecordTable<J_zjsb_l> { }
    public sealed class J_zjsb_lx : ActiveRecordTable<J_zjsb_lx> { }
    public sealed class J_zjsb_mk : ActiveRecordTable<J_zjsb_mk> { }
    public sealed class J_zjsb_mkcode : ActiveRecordTable<J_zjsb_mkcode> { }
    public sealed class J_zjsb_mkname : ActiveRecordTable<J_zjsb_mkname> { }
    public sealed class J_zjsb_oper : ActiveRecordTable<J_zjsb_oper> { }
    public sealed class J_zjsb_opert : ActiveRecordTable<J_zjsb_opert> { }
    public sealed class J_zjsb_sb : ActiveRecordTable<J_zjsb_sb> { }
    public sealed class J_zjsb_sbzj : ActiveRecordTable<J_zjsb_sbzj> { }
    public sealed class J_zjsb_sjdw : ActiveRecordTable<J_zjsb_sjdw> { }
    public sealed class J_zjsb_sql : ActiveRecordTable<J_zjsb_sql> { }
    public sealed class J_zjsb_syn : ActiveRecordTable<J_zjsb_syn> { }
    public sealed class J_zjsb_synt : ActiveRecordTable<J_zjsb_synt> { }
    public sealed class J_zjsb_tj : ActiveRecordTable<J_zjsb_tj> { }
    public sealed class J_zjsb_typeid : ActiveRecordTable<J_zjsb_typeid> { }
    public sealed class J_zjsb_typename : ActiveRecordTable<J_zjsb_typename> { }
    public sealed class J_zjsb_updated : ActiveRecordTable<J_zjsb_updated> { }
    public sealed class J_zjsb_viewfilepath : ActiveRecordTable<J_zjsb_viewfilepath> { }
    public sealed class J_zjsb_viewh : ActiveRecordTable<J_zjsb_viewh> { }
    public sealed class J_zjsb_viewl : ActiveRecordTable<J_zjsb_viewl> { }
    public sealed class J_zjsb_viewsql : ActiveRecordTable<J_zjsb_viewsql> { }
    public sealed class J_zjsb_viewtj : ActiveRecordTable<J_zjsb_viewtj> { }
    public sealed class J_zjsbsmx : ActiveRecordTable<J_zjsbsmx> { }
    public sealed class J_zjsbsmx_createdt : ActiveRecordTable<J_zjsbsmx_createdt> { }
    public sealed class J_zjsbsmx_id : ActiveRecordTable<J_zjsbsmx_id> { }
    public sealed class J_zjsbsmx_lx : ActiveRecordTable<J_zjsbsmx_lx> { }
    public sealed class J_zjsbsmx_name : ActiveRecordTable<J_zjsbsmx_name> { }
    public sealed class J_zjsbsmx_oper : ActiveRecordTable<J_zjsbsmx_oper> { }
    public sealed class J_zjsbsmx_pjcode : ActiveRecordTable<J_zjsbsmx_pjcode> { }
    public sealed class J_zjsbsmx_ptcode : ActiveRecordTable<J_zjsbsmx_ptcode> { }
    public sealed class J_zjsbsmx_sbid : ActiveRecordTable<J_zjsbsmx_sbid> { }
    public sealed class J_zjsbsmx_scdw : ActiveRecordTable<J_zjsbsmx_scdw> { }
    public sealed class J_zjsbsmx_sflx : ActiveRecordTable<J_zjsbsmx_sflx> { }
    public sealed class J_zjsbsmx_sfmk : ActiveRecordTable<J_zjsbsmx_sfmk> { }
    public sealed class J_zjsbsmx_sfml : ActiveRecordTable<J_zjsbsmx_sfml> { }
    public sealed class J_zjsbsmx_sfname : ActiveRecordTable<J_zjsbsmx_sfname> { }
    public sealed class J_zjsbsmx_sfnw : ActiveRecordTable<J_zjsbsmx_sfnw> { }
    public sealed class J_zjsbsmx_sfsfyw : ActiveRecordTable<J_zjsbsmx_sfsfyw> { }
    public sealed class J_zjsbsmx_smby : ActiveRecordTable<J_zjsbsmx_smby> { }
    public sealed class J_zjsbsmx_smcd : ActiveRecordTable<J_zjsbsmx_smcd> { }
    public sealed class J_zjsbsmx_smdw : ActiveRecordTable<J_zjsbsmx_smdw> { }
    public sealed class J_zjsbsmx_smdwmc : ActiveRecordTable<J_zjsbsmx_smdwmc> { }
    public sealed class J_zjsbsmx_smfl : ActiveRecordTable<J_zjsbsmx_smfl> { }
    public sealed class J_zjsbsmx_smfp : ActiveRecordTable<J_zjsbsmx_smfp> { }
    public sealed class J_zjsbsmx_smfprs : ActiveRecordTable<J_zjsbsmx_smfprs> { }
    public sealed class J_zjsbsmx_smfzx : ActiveRecordTable<J_zjsbsmx_smfzx> { }
    public sealed class J_zjsbsmx_smfzxh : ActiveRecordTable<J_zjsbsmx_smfzxh> { }
    public sealed class J_zjsbsmx_smfzxj : ActiveRecordTable<J_zjsbsmx_smfzxj> { }
    public sealed class J_zjsbsmx_smjjd : ActiveRecordTable<J_zjsbsmx_smjjd> { }
    public sealed class J_zjsbsmx_smjlid : ActiveRecordTable<J_zjsbsmx_smjlid> { }
    public sealed class J_zjsbsmx_smkssj : ActiveRecordTable<J_zjsbsmx_smkssj> { }
    public sealed class J_zjsbsmx_smmc : ActiveRecordTable<J_zjsbsmx_smmc> { }
    public sealed class J_zjsbsmx_smmj : ActiveRecordTable<J_zjsbsmx_smmj> { }
    public sealed class J_zjsbsmx_smmq : ActiveRecordTable<J_zjsbsmx_smmq> { }
    public sealed class J_zjsbsmx_smno : ActiveRecordTable<J_zjsbsmx_smno> { }
    public sealed class J_zjsbsmx_smnoold : ActiveRecordTable<J_zjsbsmx_smnoold> { }
    public sealed class J_zjsbsmx_smny : ActiveRecordTable<J_zjsbsmx_smny> { }
    public sealed class J_zjsbsmx_smqkrn : ActiveRecordTable<J_zjsbsmx_smqkrn> { }
    public sealed class J_zjsbsmx_smsj : ActiveRecordTable<J_zjsbsmx_smsj> { }
    public sealed class J_zjsbsmx_smssmkid : ActiveRecordTable<J_zjsbsmx_smssmkid> { }
    public sealed class J_zjsbsmx_smstatus : ActiveRecordTable<J_zjsbsmx_smstatus> { }
    public sealed class J_zjsbsmx_smstatus1 : ActiveRecordTable<J_zjsbsmx_smstatus1> { }
    public sealed class J_zjsbsmx_smtc : ActiveRecordTable<J_zjsbsmx_smtc> { }
    public sealed class J_zjsbsmx_smtj : ActiveRecordTable<J_zjsbsmx_smtj> { }
    public sealed class J_zjsbsmx_smtjid : ActiveRecordTable<J_zjsbsmx_smtjid> { }
    public sealed class J_zjsbsmx_smtjzl : ActiveRecordTable<J_zjsbsmx_smtjzl> { }
    public sealed class J_zjsbsmx_smwzdw : ActiveRecordTable<J_zjsbsmx_smwzdw> { }
    public sealed class J_zjsbsmx_smwzdwmc : ActiveRecordTable<J_zjsbsmx_smwzdwmc> { }
    public sealed class J_zjsbsmx_smxb : ActiveRecordTable<J_zjsbsmx_smxb> { }
    public sealed class J_zjsbsmx_smxmid : ActiveRecordTable<J_zjsbsmx_smxmid> { }
    public sealed class J_zjsbsmx_smxmmc : ActiveRecordTable<J_zjsbsmx_smxmmc> { }
    public sealed class J_zjsbsmx_smxmnp : ActiveRecordTable<J_zjsbsmx_smxmnp> { }
    public sealed class J_zjsbsmx_smxmxs : ActiveRecordTable<J_zjsbsmx_smxmxs> { }
    public sealed class J_zjsbsmx_smxzqh : ActiveRecordTable<J_zjsbsmx_smxzqh> { }
    public sealed class J_zjsbsmx_smxzqhdm : ActiveRecordTable<J_zjsbsmx_smxzqhdm> { }
    public sealed class J_zjsbsmx_smydw : ActiveRecordTable<J_zjsbsmx_smydw> { }
    public sealed class J_zjsbsmx_smydwmc : ActiveRecordTable<J_zjsbsmx_smydwmc> { }
    public sealed class J_zjsbsmx_smzdmc : ActiveRecordTable<J_zjsbsmx_smzdmc> { }
    public sealed class J_zjsbsmx_smzdmj : ActiveRecordTable<J_zjsbsmx_smzdmj> { }
    public sealed class J_zjsbsmx_smzdmq : ActiveRecordTable<J_zjsbsmx_smzdmq> { }
    public sealed class J_zjsbsmx_smzdnm : ActiveRecordTable<J_zjsbsmx_smzdnm> { }
    public sealed class J_zjsbsmx_smzdnp : ActiveRecordTable<J_zjsbsmx_smzdnp> { }
    public sealed class J_zjsbsmx_smzdnw : ActiveRecordTable<J_zjsbsmx_smzdnw> { }
    public sealed class J_zjsbsmx_smzdny : ActiveRecordTable<J_zjsbsmx_smzdny> { }
    public sealed class J_zjsbsmx_smzdxb : ActiveRecordTable<J_zjsbsmx_smzdxb> { }
    public sealed class J_zjsbsmx_smzdxs : ActiveRecordTable<J_zjsbsmx_smzdxs> { }
    public sealed class J_zjsbsmx_smzydw : ActiveRecordTable<J_zjsbsmx_smzydw> { }
    public sealed class J_zjsbsmx_smzydwmc : ActiveRecordTable<J_zjsbsmx_smzydwmc> { }
    public sealed class J_zjsbsmx_sortid : ActiveRecordTable<J_zjsbsmx_sortid> { }
    public sealed class J_zjsbsmx_tbid : ActiveRecordTable<J_zjsbsmx_tbid> { }
    public sealed class J_zjsbsmx_typeid : ActiveRecordTable<J_zjsbsmx_typeid> { }
    public sealed class J_zjsbsmx_uuid : ActiveRecordTable<J_zjsbsmx_uuid> { }
    public sealed class J_zjsbsmx_zxh : ActiveRecordTable<J_zjsbsmx_zxh> { }
    public sealed class J_zjsbtb : ActiveRecordTable<J_zjsbtb> { }
    public sealed class J_zjsbtb_name : ActiveRecordTable<J_zjsbtb_name> { }
    public sealed class J_zjsbtb_sjdw : ActiveRecordTable<J_zjsbtb_sjdw> { }
    public sealed class J_zjsbtb_typeid : ActiveRecordTable<J_zjsbtb_typeid> { }
    public sealed class J_zjsbtb_typename : ActiveRecordTable<J_zjsbtb_typename> { }
    public sealed class J_zjsbzj : ActiveRecordTable<J_zjsbzj> { }
    public sealed class J_zjsbzj_created : ActiveRecordTable<J_zjsbzj_created> { }
    public sealed class J_zjsbzj_desp : ActiveRecordTable<J_zjsbzj_desp> { }
    public sealed class J_zjsbzj_h : ActiveRecordTable<J_zjsbzj_h> { }
    public sealed class J_zjsbzj_l : ActiveRecordTable<J_zjsbzj_l> { }
    public sealed class J_zjsbzj_mk : ActiveRecordTable<J_zjsbzj_mk> { }
    public sealed class J_zjsbzj_name : ActiveRecordTable<J_zjsbzj_name> { }
    public sealed class J_zjsbzj_oper : ActiveRecordTable<J_zjsbzj_oper> { }
    public sealed class J_zjsbzj_opert : ActiveRecordTable<J_zjsbzj_opert> { }
    public sealed class J_zjsbzj_sfyc : ActiveRecordTable<J_zjsbzj_sfyc> { }
    public sealed class J_zjsbzj_tjh : ActiveRecordTable<J_zjsbzj_tjh> { }
    public sealed class J_zjsbzj_tjl : ActiveRecordTable<J_zjsbzj_tjl> { }
    public sealed class J_zjsbzj_typeid : ActiveRecordTable<J_zjsbzj_typeid> { }
    public sealed class J_zjsbzj_typename : ActiveRecordTable<J_zjsbzj_typename> { }
    public sealed class J_zjsbzj_updated : ActiveRecordTable<J_zjsbzj_updated> { }
    public sealed class J_zjsbzj_zxh : ActiveRecordTable<J_zjsbzj_zxh> { }
}

/*
 * Runs a fixed sequence of table transfers for the database named by DbName, all over the same
 * connection string. Each step gets a DataTable from one of the StructInfo.DirveInfoQueryByDBName
 * overloads and passes it to SQLServerReadXL with a lowercase table name. After each step the
 * boolean result is turned into 1 or 0 and compared with an integer from IntConstants.GetInt. On a
 * match the method returns that result at once, and every later step is skipped. If no check
 * matches, the method returns whether another IntConstants value is nonzero. The steps share only
 * the locals dt and bl and run strictly in source order.
 */
using System;
using System.Data;  
using System.Data.SqlClient;
using Singletons;

//这个类是用于生成指纹离线解密用的SQLite库文件
//1安全区数据库把身份证基础库、指纹库、照片库、I卡缓存库、指纹采集数据保存成sqlite的数据库
//这五个数据库的前缀是alphax，为了增加文件安全，文件名加上日期标记 7天更换一次，当采集工作站联网时就从网上获取数据库
//如果离线，就从本地数据库获取数据，当采集信息上传到数据服务器后自动更新安全区数据库文件为7天动态更换文件名称，最大限度的保证身份数据库的安全
//以下这些表是 指纹1：n mysql ：wlt_fingerprint_1 sqlserver：wlt_fingerprint_1 需要导成sqlite 名字为alpha_wlt_fingerprint_1+防伪加密因子
//指纹1：1 mysql ：wlt_fingerprint_1_1 sqlserver：wlt_fingerprint_1_1 需要导成sqlite 名字为alpha_wlt_fingerprint_1_120181229（日期）
//证件照片  wlt_cert_photo sqlserver和mysql都有 需要导成sqlite 名字为：alpha_wlt_cert_photo_20181231
//证件数据   mysql ： wlt_citizen_info  sqlserver：wlt_citizen_info 需要导成sqlite 名字为：alpha_wlt_citizen_info_20181231
//联网采集的指纹  mysql: wlt_gather_data  sqlserver: wlt_gather_data  需要导成sqlite 名字为：alpha_wlt_gather_data_20181231
namespace DBUtility.PhoneInterface
{
    //指纹1：n mysql ：wlt_fingerprint_1 sqlserver：wlt_fingerprint_1 需要导成sqlite 名字为alpha_wlt_fingerprint_1+防伪加密因子
    public partial class UpdateWltCYDatabase
    {

        /// <summary>
        ///读取WLT所有数据库的数据存到SQLite数据库
        /// </summary>  
        /// <returns></returns>  
        public static bool SQLServerReadToSQLite_Public(string EditionName, string DbName, string Type, string connectstr, string virualName)
        {

            // bl starts as whether IntConstants.GetInt(298500) is nonzero, but the first transfer
            // replaces this value before bl is ever compared.
            bool bl = IntConstants.GetInt(298500) != 0;

            // dt holds the table for one step at a time; each step reassigns it, so no DataTable
            // from an earlier step is kept or reused.
            DataTable dt = new DataTable();
            // The StructInfo.structs member chosen here decides which DataTable the query returns,
            // and that table becomes the first argument of the transfer on the next line.
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_wlt_fingerprint_1);

            // Names from StaticClass are lowercased before use, so SQLServerReadXL gets lowercase
            // text whatever casing those methods return; the string literals used later are
            // already lowercase, so ToLower leaves them unchanged.
            bl = SQLServerReadXL(dt, StaticClass.baseFingerScore_TableName().ToLower(), connectstr);//读1:n指纹

            // Worked case: if SQLServerReadXL returned false, the left side is 0, so the method
            // returns false here only when IntConstants.GetInt(298504) is 0; if it returned true,
            // stopping needs that value to be 1. Any other value lets the run continue to the next
            // step.
            if ((bl ? 1 : 0) == IntConstants.GetInt(298504))
            {
                return bl;
            }

            // Reached only when the first check did not stop the method; likewise, every later
            // step runs only if each earlier check let it through.
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_wlt_fingerprint_1_1);

            bl = SQLServerReadXL(dt, StaticClass.baseFingerScore11_TableName().ToLower(), connectstr);//读1:1指纹

            // Each check reads its own key, and the keys rise by 8 from one step to the next
            // (298504, 298512, 298520, and so on); a step added in between needs a key of its own.
            if ((bl ? 1 : 0) == IntConstants.GetInt(298512))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_wlt_text);

            // This is the last table name taken from StaticClass; every later step passes a string
            // literal instead.
            bl = SQLServerReadXL(dt, StaticClass.baseCertInfo_TableName().ToLower(), connectstr);//读人员证件信息

            if ((bl ? 1 : 0) == IntConstants.GetInt(298520))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_wlt_gather_data);

            // The literal table name here does not repeat the structure member's name, so the
            // pairing of structure and table rests only on the two arguments written in this step.
            bl = SQLServerReadXL(dt, "pcgather_gatherdata".ToLower(), connectstr);//读人员指纹比对历史

            if ((bl ? 1 : 0) == IntConstants.GetInt(298528))
            {
                return bl;
            }


            // In each step the structure member and the table name sit side by side; changing one
            // without the other hands SQLServerReadXL a DataTable paired with a different table.
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_operator_account);

            bl = SQLServerReadXL(dt, "staff_operator_account".ToLower(), connectstr);//读人员账号

            if ((bl ? 1 : 0) == IntConstants.GetInt(298536))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_desktop_equipment);

            bl = SQLServerReadXL(dt, "pcmanagement_desktop_equipment".ToLower(), connectstr);//读模块注册

            if ((bl ? 1 : 0) == IntConstants.GetInt(298544))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_attribute_management);

            bl = SQLServerReadXL(dt, "staff_attribute_management".ToLower(), connectstr);//读属性管理

            if ((bl ? 1 : 0) == IntConstants.GetInt(298552))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_collect_device_equipment);

            bl = SQLServerReadXL(dt, "base_collect_device_equipment".ToLower(), connectstr);//读采集设备注册

            // Because a bool is compared with an int, a key that yields neither 0 nor 1 means this
            // step can never end the run, whatever the transfer returns.
            if ((bl ? 1 : 0) == IntConstants.GetInt(298560))
            {
                return bl;
            }

            //先把采集设备 类型表读入
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_equipment_type);

            bl = SQLServerReadXL(dt, "base_equipment_type".ToLower(), connectstr);

            if ((bl ? 1 : 0) == IntConstants.GetInt(298568))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_equipment_challenger);

            // Like every other step, a stop here leaves all later tables unread, so the order of
            // steps fixes which tables are done when the run ends early.
            bl = SQLServerReadXL(dt, "base_equipment_challenger".ToLower(), connectstr);//读采集设备指纹比对厂商

            if ((bl ? 1 : 0) == IntConstants.GetInt(298576))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_staff_info);

            bl = SQLServerReadXL(dt, "staff_info".ToLower(), connectstr);//读员工资料表

            if ((bl ? 1 : 0) == IntConstants.GetInt(298584))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_unit_info);

            bl = SQLServerReadXL(dt, "staff_unit_info".ToLower(), connectstr);//读部门资料表

            if ((bl ? 1 : 0) == IntConstants.GetInt(298592))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_prison_directory);

            // The transfers keep going in order even after a step fails, unless that step's own
            // key matches the failed result.
            bl = SQLServerReadXL(dt, "base_prison_directory".ToLower(), connectstr);//读审讯方案预案管理

            if ((bl ? 1 : 0) == IntConstants.GetInt(298600))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_wizard_question);

            bl = SQLServerReadXL(dt, "base_wizard_question".ToLower(), connectstr);//审讯提示库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298608))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_interrupt_problem);

            bl = SQLServerReadXL(dt, "base_interrupt_problem".ToLower(), connectstr);//突发问题库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298616))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_hobby_interest);

            bl = SQLServerReadXL(dt, "base_hobby_interest".ToLower(), connectstr);//读兴趣爱好

            if ((bl ? 1 : 0) == IntConstants.GetInt(298624))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_spec_hobby_interest);

            bl = SQLServerReadXL(dt, "base_spec_hobby_interest".ToLower(), connectstr);//读特定信息

            if ((bl ? 1 : 0) == IntConstants.GetInt(298632))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_prison_plan);

            bl = SQLServerReadXL(dt, "base_prison_plan".ToLower(), connectstr);//读审讯方案

            if ((bl ? 1 : 0) == IntConstants.GetInt(298640))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_prison_plan_history);

            bl = SQLServerReadXL(dt, "base_prison_plan_history".ToLower(), connectstr);//读审讯方案历史

            if ((bl ? 1 : 0) == IntConstants.GetInt(298648))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_staff_status_config);

            // Every transfer receives the same connectstr parameter unchanged; nothing in this
            // method alters it between steps.
            bl = SQLServerReadXL(dt, "staff_status_config".ToLower(), connectstr);                        //人员状态属性管理表

            if ((bl ? 1 : 0) == IntConstants.GetInt(298656))
            {
                return bl;
            }


            // This step uses the staff_status_tip structure together with the staff_status_tip
            // table name.
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_staff_status_tip);

            bl = SQLServerReadXL(dt, "staff_status_tip".ToLower(), connectstr);                          //员工状态显示管理表

            if ((bl ? 1 : 0) == IntConstants.GetInt(298664))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_staff_help);

            bl = SQLServerReadXL(dt, "pcmanagement_staff_help".ToLower(), connectstr);                        // 帮助设置

            if ((bl ? 1 : 0) == IntConstants.GetInt(298672))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_staff_interface_button);

            // The table name and the structure member again follow the same shape here, with the
            // structure member carrying an alphax_ prefix.
            bl = SQLServerReadXL(dt, "pcmanagement_staff_interface_button".ToLower(), connectstr);            //界面按钮管理

            if ((bl ? 1 : 0) == IntConstants.GetInt(298680))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_staff_quick);

            bl = SQLServerReadXL(dt, "pcmanagement_staff_quick".ToLower(), connectstr);//PC端快捷键设置

            if ((bl ? 1 : 0) == IntConstants.GetInt(298688))
            {
                return bl;
            }
            
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_staff_breathing);
            bl = SQLServerReadXL(dt, "pcmanagement_staff_breathing".ToLower(), connectstr);
            if ((bl ? 1 : 0) == IntConstants.GetInt(298696))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_folk_native);
            bl = SQLServerReadXL(dt, "base_folk_native".ToLower(), connectstr);//名族省份库
            if ((bl ? 1 : 0) == IntConstants.GetInt(298704))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_folk_native_nation);

            // This step repeats the same pattern as the step before it: fetch, transfer, check,
            // then move on only if the check did not match.
            bl = SQLServerReadXL(dt, "base_folk_native_nation".ToLower(), connectstr);//名族管理库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298712))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_nation_img);

            bl = SQLServerReadXL(dt, "base_nation_img".ToLower(), connectstr);//民族图片库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298720))
            {
                return bl;
            }



            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_platform_config);

            // The check after this step uses key 298728; keys stay in step order right to the last
            // transfer.
            bl = SQLServerReadXL(dt, "staff_platform_config".ToLower(), connectstr);//平台配置库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298728))
            {
                return bl;
            }
            
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_driver_management);
            //驱动管理 
            bl = SQLServerReadXL(dt, "base_driver_management".ToLower(), connectstr);//驱动管理库
            if ((bl ? 1 : 0) == IntConstants.GetInt(298736))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_driver_script);

            bl = SQLServerReadXL(dt, "base_driver_script".ToLower(), connectstr);//驱动脚本库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298744))
            {
                return bl;
            }

            // From here, some steps call the overload that takes only DbName and no
            // StructInfo.structs member, so the DataTable passed on depends on DbName alone. It is
            // fetched again for each such step.
            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "base_resultinstruct".ToLower(), connectstr);//驱动反馈库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298752))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            // This is another DbName-only fetch; only the literal table name tells this step apart
            // from the one before it.
            bl = SQLServerReadXL(dt, "base_nation_info".ToLower(), connectstr);//民族信息库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298760))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "base_folk_info".ToLower(), connectstr);//基础评估方案

            if ((bl ? 1 : 0) == IntConstants.GetInt(298768))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "base_answervalue".ToLower(), connectstr);//基础答题分数库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298776))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "base_discriminantscore".ToLower(), connectstr);//基础否认率分数库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298784))
            {
                return bl;
            }
            
            // This overload adds a boolean argument. It is true here and for public_operation_set
            // and base_operator_limit, and false for publiczx_criminal_unit;
            // DirveInfoQueryByDBName decides what the flag changes.
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_device_mapping,true);

            bl = SQLServerReadXL(dt, "base_device_mapping".ToLower(), connectstr);//设备属性映射库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298792))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            // This DbName-only step sits between two flag-passing steps, so the overloads are
            // mixed rather than grouped.
            bl = SQLServerReadXL(dt, "base_fingerscoretable".ToLower(), connectstr);//基础的算法永久性分数库

            if ((bl ? 1 : 0) == IntConstants.GetInt(298800))
            {
                return bl;
            }


            // The same overload and flag value as base_device_mapping is used here, with a
            // different structure member.
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_operation_set, true);
             
            bl = SQLServerReadXL(dt, "public_operation_set".ToLower(), connectstr);//操作区设置表

            if ((bl ? 1 : 0) == IntConstants.GetInt(298808))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_operator_limit, true);

            bl = SQLServerReadXL(dt, "base_operator_limit".ToLower(), connectstr);//操作限定

            if ((bl ? 1 : 0) == IntConstants.GetInt(298816))
            {
                return bl;
            }

            // Fetches by DbName only, then transfers base_scores; the check keeps the same
            // bool-to-int comparison.
            dt = StructInfo.DirveInfoQueryByDBName(DbName);       
            bl = SQLServerReadXL(dt, "base_scores".ToLower(), connectstr);//分数库
            if ((bl ? 1 : 0) == IntConstants.GetInt(298824))
            {
                return bl;
            }

            // Passing false here still selects the three-argument overload, not the two-argument
            // one used by most earlier structure-based steps.
            dt = StructInfo.DirveInfoQueryByDBName(DbName, StructInfo.structs.alphax_criminal_unit, false);

            bl = SQLServerReadXL(dt, "publiczx_criminal_unit".ToLower(), connectstr);//治安单位设置

            if ((bl ? 1 : 0) == IntConstants.GetInt(298832))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "base_fingerprint_drive".ToLower(), connectstr);//驱动基础结构表

            if ((bl ? 1 : 0) == IntConstants.GetInt(298840))
            {
                return bl;
            }

            // The remaining steps all use the DbName-only overload with literal table names.
            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "public_zn_bj_girl".ToLower(), connectstr);//比对少女版

            if ((bl ? 1 : 0) == IntConstants.GetInt(298848))
            {
                return bl;
            }

            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "publiczn_spirit_invoke".ToLower(), connectstr);//精灵激活

            if ((bl ? 1 : 0) == IntConstants.GetInt(298856))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "publiczn_magic".ToLower(), connectstr);//魔法

            if ((bl ? 1 : 0) == IntConstants.GetInt(298864))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "publiczn_mac_active".ToLower(), connectstr);//激活码设置

            if ((bl ? 1 : 0) == IntConstants.GetInt(298872))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            // As in every step, a match on this key ends the method with the transfer's own result
            // rather than the final IntConstants value.
            bl = SQLServerReadXL(dt, "publiczn_mac_reg_set".ToLower(), connectstr);//mac注册信息

            if ((bl ? 1 : 0) == IntConstants.GetInt(298880))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "publiczn_sereg_set".ToLower(), connectstr);//SE注册信息

            if ((bl ? 1 : 0) == IntConstants.GetInt(298888))
            {
                return bl;
            }


            dt = StructInfo.DirveInfoQueryByDBName(DbName);
            bl = SQLServerReadXL(dt, "public_zn_base".ToLower(), connectstr);//基础数据

            if ((bl ? 1 : 0) == IntConstants.GetInt(298896))
            {
                return bl;
            }


            // This is the last transfer; its check uses 298904, the highest stop key in the
            // sequence.
            dt = StructInfo.DirveInfoQueryByDBName(DbName);

            bl = SQLServerReadXL(dt, "public_zn_bj_girl_mac".ToLower(), connectstr);//比对少女版MAC

            if ((bl ? 1 : 0) == IntConstants.GetInt(298904))
            {
                return bl;
            }

            // Reached only when no step check matched. The result comes from
            // IntConstants.GetInt(299152) and not from bl, so the outcome of the last transfer
            // does not decide what is returned here.
            return IntConstants.GetInt(299152) != 0;
        }




       
    }
}

/*
 * Seeds the Sys_Param table with configuration options during installation. It builds one SQLite
 * batch of INSERT OR REPLACE statements and runs it in a single call. Each statement writes a
 * parameter code, a descriptive name, a field code, a field name and a pipe-separated list of
 * selectable values. Nine rows are written unconditionally. Further rows depend on the edition
 * name passed in, on the application's edition button value and on an edition flag checked through
 * MotoConfigClass.
 */
using DBUtility;
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Model;
namespace WELRENIX
{
    public partial class Install
    {
        /// <summary>
        /// Takes the edition name chosen for the install and decides which optional groups of rows
        /// join the batch. The StringBuilder collects the whole script before anything reaches the
        /// database.
        /// </summary>
        public bool PresetData(string EditionName)
        {
            bool rs =  false;
            StringBuilder strSql = new StringBuilder();
            // In SQLite, INSERT OR REPLACE deletes any existing row that conflicts with a unique
            // or primary key of Sys_Param and writes the new one, so the install can run again
            // without failing on such a conflict. Values are embedded as single-quoted literals,
            // so a literal containing a single quote would end the string early.
            strSql.Append("insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            // ParamValue holds a pipe-separated option list; for example, RepMonths offers
            // thirteen choices, 0 through 12.
            strSql.Append("'" + "RepMonths" + "',");
            strSql.Append("'"+ "报表显示月份" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "0|1|2|3|4|5|6|7|8|9|10|11|12" + "'");
   
            strSql.Append(")");
            // Every statement after the first begins with a semicolon, which turns the
            // concatenation into a semicolon-separated batch. Any block added later must keep that
            // leading separator, and nothing can go before this first block unless it also gets
            // one.
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "RepKnow" + "',");//长度7
            strSql.Append("'"+ "报表显示是否显示单位" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "0|1" + "'");
  
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "StoveType" + "',");
            strSql.Append("'"+ "设备配采类型（默认为：单机）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "0|1" + "'");

            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "IsSyncTime" + "',");//长度10
            strSql.Append("'"+ "是否同步系统时间（默认为：0）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "0|1" + "'");

            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "RealTimeGetAll" + "',");
            strSql.Append("'"+ "是否全数据采集（默认为：0）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "0|1" + "'");

            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "RealTimeGetHour" + "',");
            strSql.Append("'"+ "抄表小时间隔（默认为：12）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            // The hour interval row offers four values: 0, 6, 12 and 24. The row stores only the
            // list of choices in ParamValue, while the default is mentioned only in the
            // description text.
            strSql.Append("'" + "0|6|12|24" + "'");

            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "RealTimeGetMin" + "',");
            strSql.Append("'"+ "即时小时间隔（分钟，默认：60）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "0|1|2|5|10|15|20|30|60" + "'");

            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "DehumidifierGatherType" + "',");//长度22
            strSql.Append("'"+ "红外加热炉除湿机采集类型（A线，B线,AB双线；默认：A线）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            // ParamValue options are not limited to numbers; this row stores three text labels
            // separated by pipes.
            strSql.Append("'" + "A线|B线|AB双线" + "'");

            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "ControlType" + "',");//长度11
            strSql.Append("'"+ "控制类型WiQo控制，Modebus控制（默认WiQo控制：0）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "WiQo控制|Modebus控制" + "'");
        
            strSql.Append(")");
    
            //Oem系统的其他参数
            if (EditionName != MotoConfigClass.FWLTEditionName_Standard)
            {
                // Reached for any edition other than the standard one. String != is an ordinal,
                // case-sensitive comparison, so a null or differently cased name also counts as
                // non-standard and adds the FurnaceType row.
                strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
                strSql.Append("'" + "FurnaceType" + "',");
                strSql.Append("'"+ "炉型（云安锻压，绍阳锻压，默认：绍阳锻压）" + "',");
                strSql.Append("'" + "Kg_Kx" + "',");
                strSql.Append("'" + "开关量" + "',");
                strSql.Append("'" + "绍阳锻压|云安锻压" + "'");

                strSql.Append(")");
            }
            // The edition button value is either numeric or an edition name. Numeric values
            // above 123, or the edition name compared below, add the MachineType row.
            string editionButton = VersionOld.GetAppVersionEditionButton();
            int editionNumber;
            // For example, a button value of "124" parses to 124 and adds the row, while "123"
            // does not. A non-numeric value adds the row only when it equals the compared name. A
            // value too large for int makes TryParse return false, so it adds no row.
            if ((int.TryParse(editionButton, out editionNumber) && editionNumber > 123) || editionButton == "京沈250")
	        {
                string MachineType = "自制";
                // This rereads the button value with a second call. TryParse fails on the compared
                // name, so only that name switches the label here, while any numeric value above
                // 123 keeps the first label.
                if (VersionOld.GetAppVersionEditionButton()== "京沈250")
                {
                    MachineType = "台丰";
                }
		          strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
                strSql.Append("'" + "MachineType" + "',");
                // The chosen label is placed inside the description, so the stored name states
                // which machine type is the default for this edition.
                strSql.Append("'"+ "压机类别（默认：" + MachineType + "）" + "',");
                strSql.Append("'" + "Kg_Kx" + "',");
                strSql.Append("'" + "开关量" + "',");
                // The option list depends on GetAppVersionEdition with this key: true yields two
                // choices, and any other result yields three.
                strSql.Append("'" + (MotoConfigClass.GetAppVersionEdition("LJYZ_231230_3") == true ? "自制|台丰" : "自制|台丰|利凯") + "'");

                strSql.Append(")");
            		
	        }
          //退火炉系统其他参数
            if (EditionName == MotoConfigClass.FWLTEdition_TH_TDTHL)
            {
                // Eleven extra rows are added when EditionName equals FWLTEdition_TH_TDTHL. This
                // check is independent of the two before it, so an edition that meets all three
                // conditions produces 9 + 1 + 1 + 11 = 22 statements.
                strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "GatherChannelType" + "',");
            strSql.Append("'"+ "获取烟气接口类型（Ole,Modebus：默认：Ole）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "Ole|Modebus" + "'");
            
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "multigroup" + "',");
            strSql.Append("'"+ "是否多组（默认：0）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "0|1" + "'");
            
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "totalsubmeter" + "',");
            strSql.Append("'"+ "是否集总分表（默认：0）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "0|1" + "'");
            
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "AlarmEnergy" + "',");
            strSql.Append("'"+ "报警显示能源（默认:天然气）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'" + "天然气|SCR氨水|SCR尿素|电费" + "'");
            
            strSql.Append(")");        
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "RoastDiscount" + "',");
            strSql.Append("'"+ "烘烤折减汽（默认:1.4）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            // RoastDiscount offers twenty decimal choices stored as text, so each option is stored
            // exactly as its literal here spells it.
            strSql.Append("'" + "0.1|0.2|0.3|0.4|0.5|0.6|0.7|0.8|0.9|1.0|1.10|1.2|1.3|1.4|1.5|1.6|1.7|1.8|1.9|2.0" + "'");
            
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "DenitrificationWater" + "',");
            strSql.Append("'"+ "脱硝类型（ 尿素，氨水,废液回收；默认：尿素）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            // Like the other rows, this writes only the list of allowed values; the default named
            // in the description is not stored separately by this row.
            strSql.Append("'"+ "尿素|氨水|废液回收" + "'");
            
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "QrfMTAddr" + "',");//长度9
            strSql.Append("'"+ "气燃阀门PtQr编号" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'"+ "1|2|3" + "'");
            
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "GreenSteamBox" + "',");
            strSql.Append("'"+ "绿筐烘干箱;（是，否；默认：否）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'"+ "0|1"  + "'");
            
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "GreenSteamTail" + "',");
            strSql.Append("'"+ "绿筐烘干尾蒸;（是，否；默认：否）" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'"+ "0|1"  + "'");
            
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            strSql.Append("'" + "NXNumCode" + "',");
            strSql.Append("'"+ "窑型编号：四个窑.1,2,3,4，默认：0" + "',");
            strSql.Append("'" + "Kg_Kx" + "',");
            strSql.Append("'" + "开关量" + "',");
            strSql.Append("'"+ "0|1|2|3|4"  + "'");
            
            strSql.Append(")");
            strSql.Append(";insert or Replace into Sys_Param(ParamCode ,ParamName, FieldCode, FieldName, ParamValue ) values(");
            // This is the only row whose field code is TextBox instead of Kg_Kx, and its field
            // name changes with it.
            strSql.Append("'" + "Ole_Provider" + "',");//长度12
            strSql.Append("'"+ "Ole Provider;（Microsoft.ACE.OLEDB.12.0，Microsoft.Jet.OLEDB.4.0）" + "',");
            strSql.Append("'" + "TextBox" + "',");
            strSql.Append("'" + "文本框" + "',");
            strSql.Append("'"+ "Microsoft.ACE.OLEDB.12.0|Microsoft.Jet.OLEDB.4.0"  + "'");
            
            strSql.Append(")");
            }

            // The connection comes from ConnDBClass.GetConnOledbini, built from the application
            // start path. The whole batch goes to the database in one Exec call. How several
            // statements in one string are run, and whether a failing statement stops the rest, is
            // decided by DbHelperSQLite.
            var i = DbHelperSQLite.Exec(ConnDBClass.GetConnOledbini(GetAppStartPath()), strSql.ToString());

            return rs;
        }



    }
}

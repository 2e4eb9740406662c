/*
 * Edits or creates a price allocation bill by building SQL from numbered resource strings and
 * running it on one database context. The flags pick which fragments go into the main script: edit
 * or create, assessment-desk or regular, and the optional shelf-life block. Up to three statements
 * then run in a fixed order: the main script, a follow-up chosen by the assessment-desk flag, and
 * a separate script that runs only for assessment-desk bills. Any exception is logged and reported
 * as false.
 */
using Model;
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using Singletons;

namespace DBUtility.Common
{
	/// <summary>为标准款项标准单调用CGM组件提供的接口</summary>
    public partial class GraspCGMApiClient
    {

    	/// <summary>编辑售价统配单数据 这个售价统配单如果有传送的将售价统配单编辑更新
    	///<para> IfEditBill 是否编辑单据 </para>
    	///<para> EditBillID IfEditBill=true时这个传对应的售价统配单的ID </para>
    	///<para> IsZENMEFENBill 是否考核台的单据</para>
    	///<para> IsUseShelfLifeManage 是否开启保质期管理的开关 </para>
    	///</summary>
        private bool EditBelratorBillData(string BillNumberID, string BillTypeID, string VchCode, string BillDate, int BTypeRecID, string BillType, bool IfEditBill = false, string EditBillID = "", bool IsZENMEFENBill = false, bool IsUseShelfLifeManage = false)   
        {
        	// Stays false unless every statement in the inner try completes, so any failure
        	// returns false.
        	bool result = false;
        	
            StringBuilder strSql = new StringBuilder();
            
            //如果更新
            if(IfEditBill)
            {
                // Fragments are appended in the order given. The same ID may appear more than
                // once, and each time its text is appended again.
                AppendResourceTexts(strSql,
                    12193839, 2000804, 12193930, 12193951, 12194006, 12194234, 12194259, 12194334, 12194638);

                // EditBillID, BillTypeID and VchCode go straight into the SQL text between
                // resource fragments instead of being passed as parameters.
                strSql.Append(string.Concat(
                    StringResources.GetString(12194671), EditBillID,
                    StringResources.GetString(12191405), BillTypeID,
                    StringResources.GetString(12191444), EditBillID,
                    StringResources.GetString(12191405), BillTypeID,
                    StringResources.GetString(12195167), VchCode,
                    StringResources.GetString(12195212)));

                AppendResourceTexts(strSql,
                    12195384, 12195405, 12195430, 12195537, 12195562, 12195679, 12195692, 12195723, 12195949, 12195966,
                    12195997, 12196114, 12195562, 12195679, 2001077, 12196139, 2000804, 12196160, 12196318, 12195949,
                    12196450, 12196575, 12196664, 12196876, 12196925, 12196946, 12197152, 12197358, 12197375, 12197390,
                    12197419, 12197615, 12197630, 12197663, 12197778, 12197811, 12197926, 12197937, 12197950, 12197983,
                    12197615, 12197630, 12198217, 12198314, 12198337, 12198513, 12198532, 12198314, 12198643, 12198513,
                    12198821, 12198314, 12198880, 12198513, 12199060, 12199125, 12199289, 12199338, 12197926, 2001077);

                // The null-or-empty test gives 1 or 0, and it is compared with a constant from
                // IntConstants. So whether this block is appended depends on that constant's
                // value, not only on EditBillID.
                if ((string.IsNullOrEmpty(EditBillID) ? 1 : 0) == IntConstants.GetInt(333424))
                {
                    AppendResourceTexts(strSql,
                        12199506, 12193839, 2000804, 12199670, 12199832, 2001077, 2231224, 2000804, 12199941, 12199832,
                        2001077, 933885, 12200099, 12200405, 12200508, 12200774, 12200845, 12200966, 12201176, 51004,
                        12201324, 12201363, 12201521, 12202487, 12202520);
                }
            }else{
                // Used when IfEditBill is false, so EditBillID plays no part in the text built on
                // this path.
                AppendResourceTexts(strSql,
                    12202942, 12203144, 12203157, 12203357, 12203376, 12203516, 12203738, 12203753, 12203357, 12203770,
                    12204040, 12204286, 12204303);
            }

            //考核台增加字段
            if(IsZENMEFENBill)
            {
                AppendResourceTexts(strSql,
                    12204312, 12204423, 12204496, 12204605, 12204423, 12204791, 12204856);
            }
            else
            {
                AppendResourceTexts(strSql,
                    12205302, 12205516, 12205531, 12205582, 12205730, 12205902, 12206044, 12206198, 12206348, 12206508,
                    12206617, 12206791, 12207005, 12207074, 12207218, 12207360, 12207467, 12207615, 12207831, 12208049,
                    12208189, 12208274, 12208436, 12204303, 12208648, 12208872);
            }

            if(IsUseShelfLifeManage)
            {
                // Appended after the assessment-desk or regular block and before the closing
                // fragments, so its place in the script is fixed.
                AppendResourceTexts(strSql, 12208975, 12209219, 12209258, 12209349);
            }

			// Built for every call but only executed when IsZENMEFENBill is true.
			StringBuilder strSql1 = new StringBuilder();
            AppendResourceTexts(strSql1,
                12209519, 12209590, 12209715, 12209782, 933885, 12209893, 2000804, 12209978, 12210005, 12210325,
                12210416, 12210866, 2001077);

            // These closing fragments are appended on every path and end the main script.
            AppendResourceTexts(strSql,
                12210933, 12211050, 12211137, 12211327, 12203144, 12211555, 12211833, 12211940, 12212186, 12212408,
                12204303, 12212533, 12203144, 12212544, 12212651, 12212849, 12212962, 12213011, 12213042, 12213178,
                12213291, 12213453, 12213576, 12213681, 12203357, 12213762, 12214046, 12214159, 12214411, 12214508,
                12214581, 12214781, 12214896, 12214947, 12214980, 12215118, 12215233, 12215397, 12215522, 12215629,
                12215712, 298560);

            DbContext CMD = null;
            string strSql2 = "";
            try
            {
            	// The context is built inside the outer try, so a failure here is logged and
            	// returns false. CMD stays null, so the inner finally is never reached.
            	CMD = new DbContext(ConnectionStringProvider.GetConnection(), ClientContextProvider.TryGetInstance(this));
                try
                {
                    // Dapper binds the anonymous object's members by name to matching parameters
                    // in the script. Members the script does not reference are simply not used.
                    DapperExtensions.Execute(CMD, strSql.ToString(), new { BillNumberID, VchCode, BillTypeID, EditBillID, BillType }, null, null, null);

                    // The follow-up statement is one of two resource strings, chosen by
                    // IsZENMEFENBill. It runs only if the main script succeeded.
                    strSql2 = StringResources.GetString(12215725);
                    if (IsZENMEFENBill)
                        strSql2 = StringResources.GetString(12215776);

                    DapperExtensions.Execute(CMD, strSql2, new { BillNumberID, BillTypeID }, null, null);

                    if (IsZENMEFENBill == true)
                    {
                        // Runs last, after the follow-up statement, with the bill date and
                        // BTypeRecID as parameters.
                        DapperExtensions.Execute(CMD, strSql1.ToString(), new { BillNumberID, BillDate, BTypeRecID }, null, null, null);
                    }

                    result = true;
                }
                finally
                {
                    // Disposes the context on success and on failure before the outer catch runs.
                    if (CMD != null) CMD.Dispose();
                }
            }
            catch(Exception e)
            {
            	// The full exception text is logged with a resource prefix and not rethrown.
            	// Callers see only the false result.
            	LogHelper.Error(string.Concat(StringResources.GetString(12215835), e.ToString()));
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Appends each resource string in argument order. An empty ID list leaves the builder
        /// unchanged.
        /// </summary>
        private static void AppendResourceTexts(StringBuilder builder, params int[] textIds)
        {
            foreach (int textId in textIds)
            {
                builder.Append(StringResources.GetString(textId));
            }
        }
    }
}

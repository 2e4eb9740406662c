/*
 * Reads server parameters for the named database and wraps them in a standard response hash. When
 * enough rows come back it returns flag "1" with the first row converted by HashHelper; otherwise
 * it returns flag "0" with an empty payload. Exceptions raised while reading are logged and turned
 * into a "0" response rather than rethrown.
 */
using System;
using System.Data;
using System.Web;
using RALMEVEL.HashObject;
using RALMEVEL.Tools;
using DBUtility;
using DBUtility.PhoneInterface;
using static Model.JsonClass;

namespace BLL.Interface
{
    public class BelratorTool : BaseInterfaceBLL
    {
        public BelratorTool() { }

        /// <summary>
        /// 获取版权信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public HashObject GetServerData(GetServerDataModel model)
        {
            DispatchBillPubClass da = new DispatchBillPubClass();

            BasePhoneInterface dal = CreateBaseDALInterface(model.EditionName);
            DataTable dtPara = CreateEmptyParaTable();
            HashObject ht = CreateStandardHashObject();

            try
            {
                dtPara = da.GetServerDataParam(model.DbName);

                // The row count must exceed GetServerParam.Row1 before Rows[Row0] is read;
                // otherwise the not-available branch answers with an empty string.
                if (dtPara.Rows.Count > (int)GetServerParam.Row1)
                {
                    return SetSucessHashObject(ht, "1", ValidDataError.PassDataAvailable, ValidDataError.PassDataAvailable, HashHelper.DataRowToHashObject(GetServerParam.PassColumn, dtPara, dtPara.Rows[(int)GetServerParam.Row0]));
                }
                else
                {
                    return SetSucessHashObject(ht, "0", ValidDataError.PassDataNotAvailable, ValidDataError.PassDataNotAvailable, "");
                }
            }
            catch (Exception E)
            {
                PubConstant.log.ErrorLog(E.Message);

                return SetSucessHashObject(ht, "0", ValidDataError.PassDataFailure, ValidDataError.PassDataFailure, "");
            }
        }
    }
}

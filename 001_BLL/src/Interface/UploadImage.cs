/*
 * Builds the phone-interface replies for the image upload screens. Each method first obtains a
 * BasePhoneInterface for the caller's session, queries through CommonUploadImage and wraps the
 * outcome with Belrator_Reply_MakeResulte as a success result. GetPhotoList pages document rows
 * grouped by document number, expands each row's picture file list into a detail table and nests
 * it under the row, then returns the rows together with the where clauses it built.
 * GetBTypeHasDataImageType hands its query table straight to the reply.
 */
using System;
using DBUtility.PhoneInterface;

namespace BLL.Interface
{
    /// <summary>
    /// 图片上传
    /// </summary>
    public class UploadImage : BaseInterfaceBLL
    {
        /// <summary>
        /// 图片上传时显示
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public RALMEVEL.HashObject.HashObject GetPhotoList(Model.JsonClass.GetPhotoListObject Model)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BasePhoneInterface = WLTBLLRemind.PhoneInterfaceCommon.GetBLLDefault(Model.session);

            //分页参数
            int pageNum = BaseInterfaceBLL.NewPageSize;
            // Zero-based row offset for the requested page, e.g. CurPage "3" with pageNum 10 gives
            // 20, and CurPage "1" gives 0; a non-numeric CurPage makes Convert.ToInt32 throw.
            int beginPage = (Convert.ToInt32(Model.CurPage) - 1) * pageNum;
            // Starts at -1 and is passed by ref into CommonUploadImage.GetPhotoList, which may
            // overwrite it.
            int recctl = Convert.ToInt32("-1");
            string where = "";
            string filterWhere = "";

            // Where clauses are built only for the "Normal" search condition; otherwise both stay
            // empty and are returned empty.
            if (RALMEVEL.App.Web.EquipmentFactory.Equal(Model.SearchCondition, "Normal"))
            {
                where = CommonUploadImage.SqlWhere(BasePhoneInterface, Model.SearchKey, Model.PicType,Model.UserCode,Model.DataBTypeChar,Model.DataSession,Model.SysType);
                // Takes the same arguments as SqlWhere, so both clauses are built from one set of
                // search inputs.
                filterWhere = CommonUploadImage.FilterSqlWhere(BasePhoneInterface, Model.SearchKey, Model.PicType, Model.UserCode, Model.DataBTypeChar, Model.DataSession, Model.SysType);
            }
            //根据条件和页码 取的根据单号分组的DataTable
            System.Data.DataTable dt = CommonUploadImage.GetPhotoList(BasePhoneInterface, Model, ref recctl, pageNum, beginPage);

            DBUtility.PhoneInterface.Belrator_UpLoadImage_Reply Reply = WLTBLLRemind.PhoneInterfaceManage.Belrator_UpLoadImage_Reply();
            RALMEVEL.HashObject.HashObject photoobj = WLTBLLRemind.HashObjectFactory.GetInstance();
            RALMEVEL.HashObject.HashObjectList detailList = WLTBLLRemind.HashObjectFactory.GetHashObjectListInstance();

            // One result entry per grouped row; each row's picture file names and creators are
            // expanded by MakePhotoDataTable into that row's detail table.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                //根据单号取得图片明细
                System.Data.DataTable objDataTable = Reply.MakePhotoDataTable(Model.PicType, dt.Rows[i]["PICFILENAMELIST"].ToString().Trim(), Model.DataSession, dt.Rows[i]["PICCREATORLIST"].ToString().Trim());
                RALMEVEL.HashObject.HashObject infoobj = WLTBLLRemind.HashObjectFactory.GetInstance();

                // Each column is trimmed text; a DBNull cell becomes an empty string through
                // ToString, while a missing column throws.
                BasePhoneInterface.AddInfo(infoobj, "DANHAO", dt.Rows[i]["DANHAO"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "MTABLENAME", dt.Rows[i]["MTABLENAME"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "MDATABSESSION", dt.Rows[i]["MDATABSESSION"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "STATUS", dt.Rows[i]["STATUS"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "PICFILENAMELIST", dt.Rows[i]["PICFILENAMELIST"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "PICCREATORLIST", dt.Rows[i]["PICCREATORLIST"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "PICCREATETIMELIST", dt.Rows[i]["PICCREATETIMELIST"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "CREATETIME", dt.Rows[i]["CREATETIME"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "STARTDATE", dt.Rows[i]["STARTDATE"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "ENDDATE", dt.Rows[i]["ENDDATE"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "COORDINATE", dt.Rows[i]["COORDINATE"].ToString().Trim());
                BasePhoneInterface.AddInfo(infoobj, "ROWNUM", dt.Rows[i]["ROWNUM"].ToString().Trim());
                // The detail table is nested as a list under PHONEINPUTLIST, so each row carries
                // its own pictures.
                BasePhoneInterface.AddInfo(infoobj, "PHONEINPUTLIST", WLTBLLRemind.HashObjectFactory.GetHashObjectListInstance().FromDataTable(objDataTable));         //传递集合对象
                detailList.Add(infoobj);
            }

            //查询条件
            BasePhoneInterface.AddInfo(photoobj, "SqlWhere", where);
            // Both clauses go back in the reply even when empty.
            BasePhoneInterface.AddInfo(photoobj, "FilterSqlWhere", filterWhere);
            //返回集合的值  传递到前台显示给用户
            BasePhoneInterface.AddInfo(photoobj, "PhotoResult", detailList);
            //返回json 通用方法
            return BasePhoneInterface.Belrator_Reply_MakeResulte(BasePhoneInterface.MakeSuccessResult(), BaseInterfaceBLL.APPResult, "", "", photoobj);
        }

        /// <summary>
        /// 获取业务类型下有数据的图片类型
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public RALMEVEL.HashObject.HashObject GetBTypeHasDataImageType(Model.JsonClass.GetBTypeHasDataImageType Model)
        {
            DBUtility.PhoneInterface.BasePhoneInterface BasePhoneInterface = WLTBLLRemind.PhoneInterfaceCommon.GetBLLDefault(Model.session);

            System.Data.DataTable dt = CommonUploadImage.GetBTypeHasDataImageType(BasePhoneInterface, Model);

            // Unlike GetPhotoList, the table is passed to the reply as is, with no per-row
            // conversion.
            return BasePhoneInterface.Belrator_Reply_MakeResulte(BasePhoneInterface.MakeSuccessResult(), BaseInterfaceBLL.APPResult, "", "", dt);
        }

    }
}

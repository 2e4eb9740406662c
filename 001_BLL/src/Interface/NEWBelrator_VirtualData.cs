/*
 * Passes virtual-machine registration, product activation, user-count checks, phone data
 * submission and PDA checks straight to a data-access object, with local logic only in GetZTCode
 * and PDAChecked. GetZTCode reads the first non-deleted record for a virtual path through
 * GetModelList and returns its code in a normalized form, or a negative status string. PDAChecked
 * wraps either the data layer's result or the exception message in a HashObject built by
 * GetBackReturnValue.
 */
using DBUtility.PhoneInterface;
using static Model.JsonClass;
using Singletons;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using RALMEVEL.HashObject;

namespace BLL.Interface
{
    public partial class NEWBelrator_VirtualData : BaseInterfaceBLL
    {
        /// <summary>
        /// Each instance creates one data-access object, and every forwarding method here calls it.
        /// </summary>
        private readonly DBUtility.PhoneInterface.NEWBelrator_VirtualData dal = new DBUtility.PhoneInterface.NEWBelrator_VirtualData();
        public NEWBelrator_VirtualData()
        {
        }
        /// <summary>
        /// 用户注册数据添加
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="DeviceID"></param>
        /// <param name="LoginID"></param>
        /// <param name="LoginName"></param>
        /// <param name="VirtualName"></param>
        /// <returns></returns>
        public string Register(string DbName, string DeviceID, string LoginID, string LoginName, string VirtualName)
        {
            return dal.Register(DbName, DeviceID, LoginID, LoginName, VirtualName);
        }
        /// <summary>
        /// 获取祖堂识别码
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="VirualPathName"></param>
        /// <returns></returns>
        public string GetZTCode(string DbName, string VirualPathName)
        {
            string ZTCode = "";
            // 判断虚拟机数据，如果没有不允许激活（此时还没有执行激活操作返回-1）
            List<Model.NEWBelrator_VirtualData> miList = this.GetModelList(DbName, " VirualPathName='" + (VirualPathName ?? "").Replace("'", "''") + "'and DeleteMark=0 ");
            // If several records match, only the first is used. The codes -1 and -2 share the
            // string return type with real codes, so callers must check for them first.
            if (miList.Count > 0)
            {
                ZTCode = miList[0].CloanCode;
                // A record exists but has no code yet, so the method returns -1 rather than an
                // empty code.
                if (ZTCode == "")
                {// 没注册过
                    return "-1";
                }
                // A code of ten or more characters is split into two five-character blocks. For
                // example, "0001200345" becomes "12" + "00345" = "1200345": the first block loses
                // its leading zeros and the second is padded back to five digits. Characters after
                // the tenth are dropped, and a non-numeric block makes Convert.ToInt32 throw.
                if (ZTCode.Length > 9)
                {
                    string str1 = ZTCode.Substring(0, 5);
                    string str2 = ZTCode.Substring(5, 5);
                    ZTCode = Convert.ToInt32(str1).ToString() + Convert.ToInt32(str2).ToString("00000");

                }
            }
            else
            {
                // 该虚拟机不在网上大厅记录Code里面
                return "-2";
            }
            return ZTCode;
        }
        /// <summary>
        /// 产品激活
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="VirualPathName"></param>
        /// <returns></returns>
        public ReturnList ActivateBelratorProduct(string DbName, string EditionName, string VirualPathName)
        {
            return dal.ActivateBelratorProduct(DbName, EditionName, VirualPathName);
        }
        /// <summary>
        /// 服务设备连接人数检查
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="VirualPathName"></param>
        public void ServiceDeviceNumberOfUsersCheck(string DbName, string VirualPathName)
        {
            dal.ServiceDeviceNumberOfUsersCheck(DbName, VirualPathName);
        }
        /// <summary>
        /// 手机端提交采集数据
        /// </summary>
        /// <param name="model"></param>
        /// <param name="VirtualName"></param>
        /// <returns></returns>
        public bool SubmitPhoneInfo(SubmitPhoneInfoObject model, string VirtualName)
        {
            return dal.SubmitPhoneInfo(model, VirtualName);
        }
        public HashObject PDAChecked(PDACheckedModel model, string VirtualName)
        {
            try
            {
                // On success the data layer's result goes in the last slot, and both message slots
                // are left empty.
                return GetBackReturnValue(StringTable.GetString(3422), "", "", dal.PDAChecked(model, VirtualName));
            }
            catch (Exception ex)
            {
                // On failure the exception message fills the second slot, string 37645 fills the
                // third, and the result slot is empty.
                return GetBackReturnValue(StringTable.GetString(3422),ex.Message, StringTable.GetString(37645), "");
            }
        }
    }
}

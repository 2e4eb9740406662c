using Singletons;
using System;
using System.Data;
using System.Text;

namespace DBUtility.WEBEditionName
{
    internal partial class ElnoRix_12_8 : BaseWEBEditionName
    {
        public override DataTable ExportImages(string agreementBillID, string dBName)
        {
            DataTable images = SingletonHolder0325.CreateDataTable();
            string cmdText = string.Empty;
            DbContext db = Holder0682.CreateContext(ConnectionStringProvider.GetConnection(), dBName);
            int? cmdTimeOut = null;
            try
            {
                cmdText = InstanceHolder11810.Format(
                    SingletonHolder332.FormatMessage(
                        StringResources.GetString(5296907),
                        SingletonHolder026.Replace(agreementBillID, StringResources.GetString(102729), StringResources.GetString(102732)),
                        StringResources.GetString(168304)),
                    ObjectArrayFactory.CreateArray2(IntConstants.GetInt(161644)));
                NullableIntResetter.Reset2(ref cmdTimeOut);
                images = EmptyChecksumHolder.FetchData(db, cmdText, null, null, cmdTimeOut, (CommandType)IntConstants.GetInt(161648));
            }
            finally
            {
                if (db != null)
                {
                    SingletonHolder1434.Dispose2(db);
                }
            }
            return images;
        }
    }
}

namespace DBUtility.WEBEditionName
{
    internal static class BillFieldQuery
    {
        /// <summary>The ordering platform's bill fields with their settings (CM_Grasp, CM_GraspAdd), as the A8 99.3 edition reads them.</summary>
        internal static string GetQuery(BaseWEBEditionName edition, string billType, string dbName)
        {
            return "select bg.ID,bg.Caption,bg.Field,bg.TableName,bg.FieldType,bg.FieldWidth,bg.FactoryNum,bg.RelTable,bg.RelField,bg.RelFieldPos,bg.PosFactoryNum,bg.BillTypeName,bj.IsCanModify,bj.DecimalPlace,bj.DataCanEquel"
                + " from CM_Grasp bg left join CM_GraspAdd bj on(bg.ID = bj.GraspID and bj.CompID= bg.CompID) where bg.FieldFlag = 1";
        }
    }
}

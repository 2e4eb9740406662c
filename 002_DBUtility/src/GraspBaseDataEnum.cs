namespace DBUtility
{
    /// <summary>The base-data categories GraspBaseData looks up.</summary>
    public enum GraspBaseDataEnum
    {
        APPKEY_OMS, AccompanyingDocumentTypeID, Address, ApprovedDrugStorageMethod, AttendanceRecords, BType, BTypeCard, BaseOilMaterial, Btype, BusinessScope, CUSTOMER_GUYAN, CUSTOMER_JINGXIAO, ClientTempory, CompanyId, CusPersonVisittimes, Customer, DeliveryUser, DrugDosageForm, DrugType, DrugsUnit, EnterpriseScaleType, GetAddressResolution_SetCode, GraspClient_B, INSERT, KJHJKJF, KJYSJF, KType, LoginId, MoneyType, Org, OrgField, PType, PTypes, ProductName, Promo_btype_Pname, PtypeDB, SZGJF, SaveLatLong_SetCode, SimSimpleCallPlanning, Summary, SummaryName, T_Office, Total, TypeAreaEnum, UPDATE, UpdateLatitude, UpdateResolutionAddress_SetCode, Url, VAsignBillBody, VDirectBillBody, VDistrBillD, VFillIODetail, VFillIODetailUpLoad, VisitColumn, VisitOfMonth, WT_CR_Creditrate_Btype, inventory_ptypecurrentqty, inventory_rdrecordmonthhistory, isResolutionAddress_SetCode, loginType, oa_call_planning_cus, strLockPasswordLength, strSelfLodeLength, total_SaveCustomersClass, total_SaveCustomersLevel,
        /// <summary>The customers (the web pages' name of Customer).</summary>
        客户 = Customer
    }

    /// <summary>The value kinds of a base-data category's fields.</summary>
    public enum GraspBaseDataValeEnum
    {
        ID, Identity, IdentityTypeID, MergeFromDataAccessLayer, Text
    }
}

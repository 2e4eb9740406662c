namespace EVTAVIA
{
    // The numbered scripts of the call-plan import (ShopController.CallPlanningExcel.cs); the controller's comments
    // number the customer check 1006 and the operator check 1007; the repeat check's number is not stated.
    public static class ConstLib
    {
        public enum 执行脚本名称
        {
            customercaoc62 = 0,
            CheckCallPlanCustomer = 1006,
            CheckCallPlanOperator = 1007
        }
    }
}

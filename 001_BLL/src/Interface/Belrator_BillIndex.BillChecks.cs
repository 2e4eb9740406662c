using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// The print-upload web method's names for the bill index calls: whether the bill is there,
    /// its removal before it is written again, and its writing.
    /// </summary>
    public partial class Belrator_BillIndex
    {
        public bool IsBillnumber(string DbName, string BillNumberID) { return Exists(DbName, BillNumberID); }

        public bool IsBillTypenumberComplete(string DbName, string BillNumberID) { return Delete(DbName, BillNumberID); }

        public int GetBillIsCompletedByIwoa(string DbName, BillIndex model, string EditionName) { return Add(DbName, model, EditionName); }

        public HashObject UpLoadBtyBcard(UpLoadBtyBcardRootObject back) { return GetBtypecard(back); }
    }

    public partial class Belrator_BillIndex_List
    {
        public bool IsBillTypenumber(string DbName, string BillNumberID) { return Exists(DbName, BillNumberID); }

        public bool IsBillTypenumberComplete(string DbName, string BillNumberID) { return Delete(DbName, BillNumberID); }

        public int IsBillnumberinBill(string EditionName, string DbName, Model.Belrator_BillIndex_List model) { return Add(EditionName, DbName, model); }
    }
}

using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>The dispatch pages' names of the bill object's calls.</summary>
    public partial class SubmitBill
    {
        public static SubmitBill CreateInstance() { return new SubmitBill(); }

        /// <summary>The dispatch bill's departure: it is saved as the phone's delivery bill is.</summary>
        public ReturnList Dispatch(DispatchBill model) { return SubmitDispatchBill(model); }
    }
}

using RALMEVEL.HashObject;
using static Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>The phone web service's names for the customer memo calls of this class.</summary>
    public partial class Belrator_BTypeNoteBLL
    {
        public HashObject GetInsertBTypeNote(InsertBTypeNoteRootObject model) { return InsertData(model); }

        public HashObject GetLookBTypeNote(LookBTypeNoteRootObject model) { return GetBelrator_BTypeNote(model); }

        /// <summary>Finishes a memo; the caller's first value stands for the login that finishes it, its last for the comment.</summary>
        public bool GetFinishBTypeNoteNote(string LoginID, string EditionName, string DbName, string NoteID, string Comment)
        {
            return FinishData(DbName, EditionName, LoginID, NoteID, Comment);
        }
    }

    /// <summary>
    /// The memo business object under the name the web service creates it by; the same call also
    /// records the memo's sign-link event through the bill object.
    /// </summary>
    public class Belrator_BTypeNoteDal : Belrator_BTypeNoteBLL
    {
        public static implicit operator SubmitBill(Belrator_BTypeNoteDal dal) { return new SubmitBill(); }
    }
}

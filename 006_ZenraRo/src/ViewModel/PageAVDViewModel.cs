using ZenraRo.Core.MVVM;
using ZenraRo.Model;

namespace ZenraRo.ViewModel
{
    /// <summary>The virtual directory the add/edit page shows.</summary>
    public class PageAVDViewModel : ViewModelBase
    {
        public PageAVDViewModel(IISModel model)
        {
            Model = model;
        }

        public IISModel Model { get; private set; }
    }
}

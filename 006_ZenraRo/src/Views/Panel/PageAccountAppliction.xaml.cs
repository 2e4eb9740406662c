using System.Windows.Controls;

namespace ZenraRo.Views.Panel
{
    /// <summary>The account sets of this machine (AccountSetViewModel).</summary>
    public partial class PageAccountAppliction : Page
    {
        public PageAccountAppliction()
        {
            InitializeComponent();
        }
    }
}

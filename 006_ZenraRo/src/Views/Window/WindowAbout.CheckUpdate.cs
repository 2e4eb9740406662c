using System.Windows;

namespace ZenraRo.Views.Window
{
    public partial class WindowAbout
    {
        /// <summary>Shows the update window (one instance, hidden again when closed).</summary>
        private void BtnCheckUpdate_Click(object sender, RoutedEventArgs e)
        {
            if (WinUpdate == null)
            {
                WinUpdate = new WindowUpdate();
            }
            WinUpdate.Owner = this;
            WinUpdate.Show();
        }
    }
}

/*
 * Shows a modal message window owned by the main form, in the style of MessageBox.Show. The static
 * Show method sets the text, picks an icon style from the window's resources and makes the
 * requested buttons visible. It then blocks on ShowDialog and casts the window's DialogResult to a
 * CustomMessageBoxResult.
 */
using System.Windows;
using ZenraRo.Utilities;

namespace ZenraRo.Views.Window
{
    public class CustomMessageBox
    {
        public CustomMessageBox()
        { }

        static public CustomMessageBoxResult Show(string messageBoxText, CustomMessageBoxButton messageBoxButton, CustomMessageBoxIcon messageBoxImage)
        {
            MessageBoxWindow w = new MessageBoxWindow();
            // Setting the owner keeps the dialog above the main form, and ShowInTaskbar false
            // keeps it off the taskbar.
            w.Owner = FormHelper.MainForm;
            w.ShowInTaskbar = false;
            w.txtMessage.Text = messageBoxText;
            // Only Error and Warning change the image style; any other icon value leaves the style
            // the window's markup gives the image.
            switch (messageBoxImage)
            {
                case CustomMessageBoxIcon.Error:
                    w.image.Style = (Style)w.FindResource("CrossIconStyle");//错误
                    break;
                case CustomMessageBoxIcon.Warning:
                    w.image.Style = (Style)w.FindResource("WarnIconStyle");//警告
                    break;
            }
            switch (messageBoxButton)
            {
                case CustomMessageBoxButton.OK:
                    w.btnOK.Visibility = Visibility.Visible;
                    break;
                case CustomMessageBoxButton.OKCancel:
                    w.btnOK.Visibility = Visibility.Visible;
                    w.btnCancel.Visibility = Visibility.Visible;
                    break;
                case CustomMessageBoxButton.YesNo:
                    w.btnYes.Visibility = Visibility.Visible;
                    w.btnNo.Visibility = Visibility.Visible;
                    break;
                case CustomMessageBoxButton.YesNoCancel:
                    w.btnYes.Visibility = Visibility.Visible;
                    w.btnNo.Visibility = Visibility.Visible;
                    w.btnCancel.Visibility = Visibility.Visible;
                    break;
                // An unlisted button value falls back to a single OK button, so every case leaves
                // at least one button visible.
                default:
                    w.btnOK.Visibility = Visibility.Visible;
                    break;
            }
            var result = w.ShowDialog();
            return (CustomMessageBoxResult)w.DialogResult;
        }
    }
}

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ZenraRo.Views.Window;

namespace ZenraRo.Utilities
{
    public enum LaunguageTypes { SimpleChinese, English }

    public static class FormHelper
    {
        /// <summary>The language of the tool (App.GetLanuageId: 0 Simplified Chinese).</summary>
        public static LaunguageTypes Language { get { return App.GetLanuageId() == 0 ? LaunguageTypes.SimpleChinese : LaunguageTypes.English; } }

        public static System.Windows.Window MainForm { get { return Application.Current.MainWindow; } }
    }

    /// <summary>The tool's message box: the text, an icon and the buttons asked for; the answer is its DialogResult.</summary>
    public class MessageBoxWindow : System.Windows.Window
    {
        public readonly TextBlock txtMessage = new TextBlock { Margin = new Thickness(10), TextWrapping = TextWrapping.Wrap };
        public readonly Control image = new Control { Width = 32, Height = 32 };
        public readonly Button btnOK, btnCancel, btnYes, btnNo;
        public new CustomMessageBoxResult? DialogResult = CustomMessageBoxResult.None;

        public MessageBoxWindow()
        {
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Resources.Add("CrossIconStyle", IconStyle(Brushes.Red));
            Resources.Add("WarnIconStyle", IconStyle(Brushes.Orange));
            StackPanel buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Right };
            btnOK = AddButton(buttons, "确定", CustomMessageBoxResult.OK);
            btnYes = AddButton(buttons, "是", CustomMessageBoxResult.Yes);
            btnNo = AddButton(buttons, "否", CustomMessageBoxResult.No);
            btnCancel = AddButton(buttons, "取消", CustomMessageBoxResult.Cancel);
            StackPanel row = new StackPanel { Orientation = Orientation.Horizontal };
            row.Children.Add(image);
            row.Children.Add(txtMessage);
            StackPanel root = new StackPanel { Margin = new Thickness(10) };
            root.Children.Add(row);
            root.Children.Add(buttons);
            Content = root;
        }

        private static Style IconStyle(Brush brush)
        {
            Style style = new Style(typeof(Control));
            style.Setters.Add(new Setter(Control.BackgroundProperty, brush));
            return style;
        }

        private Button AddButton(Panel panel, string text, CustomMessageBoxResult result)
        {
            Button button = new Button { Content = text, Margin = new Thickness(5), MinWidth = 70, Visibility = Visibility.Collapsed };
            button.Click += (s, e) => { DialogResult = result; Close(); };
            panel.Children.Add(button);
            return button;
        }
    }
}

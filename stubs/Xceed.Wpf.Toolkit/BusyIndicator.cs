// Stand-in for Xceed's WPF Toolkit (not served by NuGet here): only the BusyIndicator the setup
// tool uses. While IsBusy is set the content is disabled and shows the wait cursor.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    public class BusyIndicator : ContentControl
    {
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register("IsBusy", typeof(bool), typeof(BusyIndicator),
            new PropertyMetadata(false, (d, e) =>
            {
                BusyIndicator indicator = (BusyIndicator)d;
                bool busy = (bool)e.NewValue;
                UIElement content = indicator.Content as UIElement;
                if (content != null)
                {
                    content.IsEnabled = !busy;
                }
                indicator.Cursor = busy ? Cursors.Wait : null;
            }));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }
    }
}

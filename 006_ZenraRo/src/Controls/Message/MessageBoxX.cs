using System.Windows;

namespace ZenraRo.Controls.Message
{
    public static class MessageBoxX
    {
        public static MessageBoxResult Show(string text, string caption, MessageBoxButton button, MessageBoxImage image)
        {
            return MessageBox.Show(text, caption, button, image);
        }
    }
}

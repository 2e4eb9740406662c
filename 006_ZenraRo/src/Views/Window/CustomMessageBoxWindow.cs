namespace ZenraRo.Views.Window
{
    using ZenraRo.Utilities;

    public enum CustomMessageBoxButton { OK, OKCancel, YesNo, YesNoCancel }

    public enum CustomMessageBoxIcon { None, Error, Warning, Question, Information }

    public enum CustomMessageBoxResult { None, OK, Cancel, Yes, No }

    public class CustomMessageBoxWindow : MessageBoxWindow
    {
        private readonly string text;
        private readonly CustomMessageBoxButton button;
        private readonly CustomMessageBoxIcon icon;

        public CustomMessageBoxWindow(string text, CustomMessageBoxButton button, CustomMessageBoxIcon icon)
        {
            this.text = text;
            this.button = button;
            this.icon = icon;
        }

        /// <summary>Shows the box and waits for the answer.</summary>
        public new CustomMessageBoxResult ShowDialog()
        {
            return CustomMessageBox.Show(text, button, icon);
        }

        public static CustomMessageBoxResult ShowExclamation(string text, CustomMessageBoxButton button, CustomMessageBoxIcon icon)
        {
            return CustomMessageBox.Show(text, button, icon);
        }
    }
}

using System.Configuration;
using System.Windows;

namespace ZenraRo
{
    /// <summary>The setup tool's start: opens the main window (App.xaml).</summary>
    public partial class App : Application
    {
        /// <summary>The language chosen in the settings (appSettings "LanguageId", 0 Simplified Chinese).</summary>
        public static int GetLanuageId()
        {
            int id;
            return int.TryParse(ConfigurationManager.AppSettings["LanguageId"], out id) ? id : 0;
        }
    }
}

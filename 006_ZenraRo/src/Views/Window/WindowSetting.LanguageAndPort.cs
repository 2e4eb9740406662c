using System;
using System.Configuration;
using ZenraRo.Core.Helper;

namespace ZenraRo.Views.Window
{
    public partial class WindowSetting
    {
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            cbOptLanguages.Items.Add("简体中文");
            cbOptLanguages.Items.Add("English");
            txtPort.Text = PublicClass.port.ToString();
            btnSave.Click += (s, a) => Save();
        }

        /// <summary>Keeps the language and the web program's port in the tool's settings.</summary>
        private void Save()
        {
            int port;
            if (!int.TryParse(txtPort.Text.Trim(), out port))
            {
                return;
            }
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings.Remove("LanguageId");
            config.AppSettings.Settings.Add("LanguageId", Math.Max(cbOptLanguages.SelectedIndex, 0).ToString());
            config.AppSettings.Settings.Remove("port");
            config.AppSettings.Settings.Add("port", port.ToString());
            config.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
            PublicClass.port = port;
            Close();
        }
    }
}

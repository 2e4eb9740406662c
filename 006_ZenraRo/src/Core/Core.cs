using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace ZenraRo.Core.MVVM
{
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool isBusy;

        /// <summary>Set while the page loads or saves.</summary>
        public bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; OnPropertyChanged("IsBusy"); }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        protected void BeginWaiting()
        {
            IsBusy = true;
        }

        protected void EndWaiting()
        {
            IsBusy = false;
        }
    }

    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Predicate<object> canExecute;

        public RelayCommand(Action<object> execute, Predicate<object> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            execute(parameter);
        }
    }

    public class DelegateCommand : RelayCommand
    {
        public DelegateCommand(Action<object> execute) : base(execute)
        {
        }
    }
}

namespace ZenraRo.Core.Helper
{
    /// <summary>The tool's settings (App.config appSettings) and its shared state.</summary>
    public static class PublicClass
    {
        private static string S(string key, string missing = "")
        {
            return ConfigurationManager.AppSettings[key] ?? missing;
        }

        public static string SystemName = S("SystemName");
        public static string RALMEVELEdition = S("RALMEVELEdition");
        public static string SerVer = S("SerVer");
        public static string SerEdition = S("SerEdition");
        public static string EditionName = S("EditionName");
        public static string SqlServer = S("SqlServer", "127.0.0.1");
        public static string SqlUser = S("SqlUser");
        public static string SqlPwd = S("SqlPwd");
        public static string SqlDbs = S("SqlDbs");
        public static string VirtualName = S("VirtualName");
        public static string EXVDName = S("EXVDName");
        public static string IsIISsupported = S("IsIISsupported", "0");
        public static bool IsEnableIIS = S("IsEnableIIS") == "1";
        public static int VirtualLimit = int.Parse(S("VirtualLimit", "1"));
        public static int port = int.Parse(S("port", "8080"));
        public static bool RunMinimizeForm = S("RunMinimizeForm") == "1";
        public static bool WindowMinimizing = S("WindowMinimizing") == "1";
        /// <summary>The tool's local database file.</summary>
        public static string RunAddress = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, S("RunAddress", "ZenraRo.db"));
        /// <summary>The connection of the local database of the virtual directories.</summary>
        public static string IISSQLiteData = "Data Source=" + System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, S("IISSQLiteData", "IIS.db")) + ";Version=3;";
        public static string Path = AppDomain.CurrentDomain.BaseDirectory;

        public static T CreateInstance<T>() where T : new()
        {
            return new T();
        }
    }

    public static class AsyncHelper
    {
        /// <summary>Runs the action on the UI thread.</summary>
        public static void BeginInvoke(Action action)
        {
            Application.Current.Dispatcher.BeginInvoke(action);
        }
    }

    /// <summary>Values handed from one page to the next.</summary>
    public static class Storage
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetData<T>(string key, T value)
        {
            values[key] = value;
        }

        public static T GetData<T>(string key)
        {
            object value;
            return values.TryGetValue(key, out value) ? (T)value : default(T);
        }

        public static bool DelData<T>(string key)
        {
            return values.Remove(key);
        }
    }

    public static class Logger
    {
        public const string ERROR = "ERROR";

        public static void Wirte(string level, string message)
        {
            Log.WriteTxt(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZenraRo.log"), new[] { DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), level, message });
        }
    }

    public static class Log
    {
        public static void WriteTxt(string file, string[] lines)
        {
            File.AppendAllText(file, string.Join(" ", lines) + Environment.NewLine);
        }
    }

    public static class FileHelper
    {
        /// <summary>Keeps the connection text beside the web program (connection.txt).</summary>
        public static void TxtWiter(string folder, string text)
        {
            File.WriteAllText(System.IO.Path.Combine(folder, "connection.txt"), text);
        }
    }
}

using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Xml;
using DBUtility;
using RalmevelIISManger;
using WELRENIX;
using ZenraRo.Core.Helper;
using ZenraRo.Model;

namespace ZenraRo.Command
{
    /// <summary>The page switches of the main window and the saves of the pages.</summary>
    public class WindowHelper
    {
        public static Action ShowPageAddAccountSet, ShowPageAccountSetManagement, ShowPageVirtualDirectoryManagement, ShowPageAddVirtualDirectory, ShowPageDBConfig;

        /// <summary>The account set the add/edit page works on.</summary>
        public static AccountSetModel EditAccountSet;

        /// <summary>The virtual directory the add/edit page works on (ID 0: a new one).</summary>
        public static IISModel EditVirtualDirectory = new IISModel();

        /// <summary>
        /// The editions an account set can have: the installer's edition classes (its CreatePhone) that the web program
        /// also has (DBUtility.PhoneInterface, GetPhoneInterface), by name.
        /// </summary>
        public static string[] GetEditions()
        {
            Type web = typeof(DBUtility.PhoneInterface.BasePhoneInterface);
            return typeof(WELRENIX.BasePhoneInterface).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && typeof(WELRENIX.BasePhoneInterface).IsAssignableFrom(t))
                .Select(t => web.Assembly.GetType(web.Namespace + "." + t.Name))
                .Where(t => t != null && !t.IsAbstract && web.IsAssignableFrom(t))
                .Select(t => t.Name).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        public static ArrayList GetAllSiteList()
        {
            return Web.GetAllSite();
        }

        /// <summary>Copies the web program (the Web folder beside the tool) into the virtual directory's folder.</summary>
        public static bool CopyWebFiles(string path)
        {
            string source = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Web");
            if (!Directory.Exists(source))
            {
                return false;
            }
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = System.IO.Path.Combine(path, file.Substring(source.Length).TrimStart('\\', '/'));
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            return true;
        }

        /// <summary>Whether something listens on the local port.</summary>
        public bool TcpPortIsLinking(int port)
        {
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.Connect("127.0.0.1", port);
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        /// <summary>The web program's address and port (appSettings "port").</summary>
        public string GetAdressPort()
        {
            return "http://127.0.0.1:" + PublicClass.port;
        }

        /// <summary>
        /// Installs or upgrades the database of the account set being edited, through the installer.
        /// The lock, the registration and the user limit are checked first.
        /// </summary>
        public string SaveAccountSet()
        {
            AccountSetModel model = EditAccountSet ?? new AccountSetModel();
            Install install = new Install();
            try
            {
                if (install.IsOpen())
                {
                    return "底层已经编译！";
                }
                if (string.IsNullOrEmpty(install.GetZhuCeinfo(PublicClass.VirtualName)))
                {
                    return "软件未注册！";
                }
                if (!install.SQLServerVersionVerification())
                {
                    return "无法识别SQL Server版本！";
                }
                Install.VersionValidation = PublicClass.SerVer;
                install.OldVerion();
                if (!install.CreateTableStructure(model.EditionName, PublicClass.SerVer)
                    || !install.InstallStoredProcedure(PublicClass.SerVer, PublicClass.SerEdition, model.EditionName))
                {
                    return "添加账套设置失败！";
                }
                install.UpgradeTableData(model.SqlDbs, model.EditionName, PublicClass.SerVer, PublicClass.SerEdition, false);
                install.UpgradeTableStructure();
                if (!install.Initial_Belrator_UserLimit(model.EditionName))
                {
                    return "用户数超出限制！";
                }
                return "添加账套设置成功！";
            }
            catch (Exception ex)
            {
                Logger.Wirte(Logger.ERROR, "保存账套出错:" + ex);
                return ex.Message;
            }
        }
    }

    /// <summary>Writes the connection settings into the web program's configuration.</summary>
    public class InstallData
    {
        private static bool SetAppSetting(string file, string key, string value)
        {
            if (!File.Exists(file))
            {
                return false;
            }
            XmlDocument document = new XmlDocument();
            document.Load(file);
            XmlElement settings = (XmlElement)document.SelectSingleNode("/configuration/appSettings");
            if (settings == null)
            {
                settings = (XmlElement)document.DocumentElement.AppendChild(document.CreateElement("appSettings"));
            }
            XmlElement add = (XmlElement)settings.SelectSingleNode("add[@key='" + key + "']");
            if (add == null)
            {
                add = (XmlElement)settings.AppendChild(document.CreateElement("add"));
                add.SetAttribute("key", key);
            }
            add.SetAttribute("value", value);
            document.Save(file);
            return true;
        }

        /// <summary>Web.config of the folder: the encrypted connection and the version; false when there is no Web.config.</summary>
        public bool WriteWeb(string path, string connection, string serVer)
        {
            string file = System.IO.Path.Combine(path, "Web.config");
            return SetAppSetting(file, "ConnectionString", connection) && SetAppSetting(file, "SerVer", serVer);
        }

        public bool SetinConfig(string path, string connection, string serVer)
        {
            return WriteWeb(path, connection, serVer);
        }

        /// <summary>App.config of a desktop program in the folder.</summary>
        public static bool SetIntAppconfig(string path, string connection)
        {
            return SetAppSetting(System.IO.Path.Combine(path, "App.config"), "ConnectionString", connection);
        }
    }

    public partial class VirtualDirectoryHelper
    {
        /// <summary>Runs the statement on the local list, whose table is created first where it doesn't exist yet ("": only that).</summary>
        private static int Execute(string sql, params System.Data.SQLite.SQLiteParameter[] parameters)
        {
            return DbHelperSQLite.Exec(PublicClass.IISSQLiteData,
                "create table if not exists VirtualDirectory(ID integer primary key autoincrement, SerVer text, VirtualName text, Path text, Remark text, Name text, Object2 text);" + sql, parameters);
        }

        /// <summary>Keeps the virtual directory in the local list.</summary>
        public int VAdd(IISModel model)
        {
            return Execute("insert into VirtualDirectory(SerVer,VirtualName,Path,Remark,Name,Object2) values(@SerVer,@VirtualName,@Path,@Remark,@Name,@Object2)",
                new System.Data.SQLite.SQLiteParameter("@SerVer", model.SerVer), new System.Data.SQLite.SQLiteParameter("@VirtualName", model.VirtualName),
                new System.Data.SQLite.SQLiteParameter("@Path", model.Path), new System.Data.SQLite.SQLiteParameter("@Remark", model.Remark),
                new System.Data.SQLite.SQLiteParameter("@Name", model.Name), new System.Data.SQLite.SQLiteParameter("@Object2", model.Object2));
        }

        public int VDelete(string virtualName)
        {
            return Execute("delete from VirtualDirectory where VirtualName=@VirtualName", new System.Data.SQLite.SQLiteParameter("@VirtualName", virtualName));
        }

        /// <summary>The site list an IIS export keeps as XML (the file, or the file beside the tool); empty when there is none.</summary>
        public DataSet ReadXML(string file)
        {
            DataSet set = new DataSet();
            string local = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, System.IO.Path.GetFileName(file) + ".xml");
            if (File.Exists(file))
            {
                set.ReadXml(file);
            }
            else if (File.Exists(local))
            {
                set.ReadXml(local);
            }
            if (set.Tables.Count == 0)
            {
                DataTable table = set.Tables.Add("website");
                foreach (string column in new[] { "path", "IIsPath", "type", "dir", "sessionstate", "enabled" })
                {
                    table.Columns.Add(column);
                }
            }
            return set;
        }
    }
}

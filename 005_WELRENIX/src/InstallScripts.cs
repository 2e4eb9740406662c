using System;
using System.IO;
using System.Runtime.CompilerServices;

namespace WELRENIX
{
    /// <summary>
    /// The install scripts shipped beside the program: Installation\Scripts\[module\]name.sql.
    /// A script that is not there reads as empty.
    /// </summary>
    public class InstallScripts
    {
        public ModuleScripts LineStore = new ModuleScripts("LineStore"), WMS3 = new ModuleScripts("WMS3"), STM = new ModuleScripts("STM"),
            TMS = new ModuleScripts("TMS"), MWMS = new ModuleScripts("MWMS"), DMS = new ModuleScripts("DMS"), DTMS = new ModuleScripts("DTMS"),
            MDM = new ModuleScripts("MDM"), MWMS2 = new ModuleScripts("MWMS2");

        public static string Read(string module, string name, string missing = "")
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Installation", "Scripts", module ?? "", name + ".sql");
            return File.Exists(file) ? File.ReadAllText(file) : missing;
        }

        /// <summary>The whole install data script.</summary>
        public static implicit operator string(InstallScripts scripts)
        {
            return Read("", "InstallDataScript");
        }
    }

    public class ModuleScripts
    {
        private readonly string module;

        public ModuleScripts(string module)
        {
            this.module = module;
        }

        private string Get([CallerMemberName] string name = null)
        {
            return InstallScripts.Read(module, name);
        }

        public string sql_table_MOB_Resource_info { get { return Get(); } }
        public string sql_table_OutOrInME_THIS_button { get { return Get(); } }
        public string sql_table_MobJsonConfig { get { return Get(); } }
        public string sql_table_MobJsonConfig_MakeUp { get { return Get(); } }
        public string sql_table_OutOrIn_list_tittle { get { return Get(); } }
        public string sql_table_OutOrIn_List_Head { get { return Get(); } }
        public string sql_table_OutOrIn_List { get { return Get(); } }
        public string sql_table_BD_OUT { get { return Get(); } }
        public string sql_table_T_INV_MOV { get { return Get(); } }
        public string sql_table_OutOrIn_Details { get { return Get(); } }
        public string sql_table_BD_OUTDetail { get { return Get(); } }
        public string sql_table_Driver_List_Head { get { return Get(); } }
        public string sql_table_Driver_List_Details { get { return Get(); } }
        /// <summary>The wrapper the module scripts go into as {0}.</summary>
        public string sql_table_all_dat_script { get { return InstallScripts.Read(module, "sql_table_all_dat_script", "{0}"); } }
    }

    /// <summary>The scripts of one install data set (Installation\Scripts\[set type name]\).</summary>
    public class InstallScriptSource
    {
        public virtual string GetScript(string name)
        {
            return InstallScripts.Read(GetType().Name, name);
        }

        public string Initial_SQLTableInstallData()
        {
            return GetScript("Initial_SQLTableInstallData");
        }

        public string Initial_SQL_SQLServer()
        {
            return GetScript("Initial_SQL_SQLServer");
        }
    }

    /// <summary>An install data set: its scripts and the install record it writes.</summary>
    public class Initial_SQLTableInstallData : InstallScriptSource
    {
        public static readonly Initial_SQLTableInstallData Class = new Initial_SQLTableInstallData();

        public string TableName_GUID { get; set; } = Guid.NewGuid().ToString();
        public string TableName { get; set; }
        public string TableName_Ex { get; set; }
        public string WorkID { get; set; }
    }

    /// <summary>The default script set of the ElnoRix editions.</summary>
    public class ElnoRix_10_0 : Initial_SQLTableInstallData
    {
    }

    internal static class ScriptStatements
    {
        /// <summary>The number of statements in a script (its non-empty pieces between ';').</summary>
        public static int Count(string script)
        {
            return (script ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }
    }
}

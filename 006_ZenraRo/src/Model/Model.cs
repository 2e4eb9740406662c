namespace ZenraRo.Model
{
    /// <summary>An account set: an edition installed into a database of a SQL Server.</summary>
    public class AccountSetModel
    {
        public int ParentID { get; set; }
        public string EditionName { get; set; }
        public string ComputerName { get; set; }
        public string UserName { get; set; }
        public string DatabaseName { get; set; }
        public string MainSqldbname { get; set; }
        public string Path { get; set; }
        public string SqlDbs { get; set; }
        public string SqlServer { get; set; }
        public string Version { get; set; }
    }

    /// <summary>An IIS virtual directory of the web program.</summary>
    public class IISModel
    {
        public int ID { get; set; }
        public int Id { get; set; }
        public string SerVer { get; set; }
        public string VirtualName { get; set; }
        public string Path { get; set; }
        public string Remark { get; set; }
        public string Name { get; set; }
        public string Object2 { get; set; }
        public string path { get; set; }
        public string IIsPath { get; set; }
        public string type { get; set; }
        public string dir { get; set; }
        public string sessionstate { get; set; }
        public string enabled { get; set; }
        public int VirtualDirectoryID { get; set; }
        public string VirtualDirectoryName { get; set; }
        public string PhysicalPath { get; set; }
        public string Owner { get; set; }
        public string VirtualPath { get; set; }
        public string FileName { get; set; }
        public string DefaultDocument { get; set; }
        public string CreationDate { get; set; }
        public string AssemblyINFO { get; set; }
    }

    /// <summary>How the web program is hosted (appSettings "IsIISsupported").</summary>
    public enum ApplicationType { HDiisLevel0, HDiisLevel1 }

    public enum UpdateEnable { None, Optional, Forced }
}

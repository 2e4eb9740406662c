// Plain stand-in for the IIS management library (RalmevelIISManger): IIS, the host it drives, is
// not on these machines. It lets the setup tool's code run: it finds no web site, no application
// pool and no virtual directory, and every IIS change it is asked for answers Failure.
using System.Collections;
using System.Data;

namespace RalmevelIISManger
{
    public enum returnValue { Success, Failure }

    public static class IISManger
    {
        /// <summary>Removes a virtual directory from a web site.</summary>
        public static returnValue DCancelToWeb(string webSite, string virtualName)
        {
            return returnValue.Failure;
        }
    }

    public static class Web
    {
        /// <summary>The web sites of this machine's IIS.</summary>
        public static ArrayList GetAllSite()
        {
            return new ArrayList();
        }

        /// <summary>Adds a virtual directory pointing at the path to a web site.</summary>
        public static returnValue AddSiteToVirtualDirectory(string webSite, string virtualName, string physicalPath)
        {
            return returnValue.Failure;
        }

        /// <summary>Sets up the web service application of the path.</summary>
        public static returnValue RequestWcfSevModel(string physicalPath)
        {
            return returnValue.Failure;
        }
    }

    public class IISCommand
    {
        /// <summary>The application pools (table v_iisPool).</summary>
        public DataSet QuaryAllVirtualDirectory()
        {
            DataSet set = new DataSet();
            DataTable pools = set.Tables.Add("v_iisPool");
            pools.Columns.Add("ApplicationPoolID", typeof(int));
            pools.Columns.Add("ApplicationPoolName", typeof(string));
            pools.Columns.Add("PoolMaxProcesses", typeof(string));
            return set;
        }
    }
}

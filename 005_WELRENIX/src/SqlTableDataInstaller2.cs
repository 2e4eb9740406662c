/*
 * Installs table data by passing this installer, an empty string and the default data set to
 * App.TableInstallHelper, returning its result.
 */
namespace WELRENIX
{
    class SqlTableDataInstaller2 : SqlTableDataInstaller
    {
        public override bool Initial_SQLTableInstallData()
        {
            return App.TableInstallHelper.InstallTableData(this, "", App.InstallDataSet.Default);
        }
    }
}

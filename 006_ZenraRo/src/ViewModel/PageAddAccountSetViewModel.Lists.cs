using System.Linq;
using ZenraRo.Command;

namespace ZenraRo.ViewModel
{
    internal partial class PageAddAccountSetViewModel
    {
        /// <summary>
        /// The editions to choose from (WindowHelper.GetEditions), Id their position as in the databases' list; the
        /// edited account set's edition is chosen.
        /// </summary>
        public void GetWLTVersionDataList()
        {
            WLTVersionnDataList.Clear();
            string[] editions = WindowHelper.GetEditions();
            for (int i = 0; i < editions.Length; i++)
            {
                WLTVersionnDataList.Add(new WLTVersionDataModel { Id = i, Edition = editions[i], ProEdition = editions[i].Split('_')[0], Sort = i });
            }
            WLTVersionDataModel current = WLTVersionnDataList.FirstOrDefault(x => WindowHelper.EditAccountSet != null && x.Edition == WindowHelper.EditAccountSet.EditionName);
            SelectedWLTVersionData = current == null ? 0 : current.Id;
        }

        /// <summary>The chosen database becomes the account set's database.</summary>
        private void OptGraspDbListSelected()
        {
            GraspDbModel db = GraspDbList.FirstOrDefault(x => x.Id == SelectedGraspDb);
            btnSaveIsEnabled = db != null && db.Id >= 0;
            if (btnSaveIsEnabled && AccountSetModel != null)
            {
                AccountSetModel.SqlDbs = db.DbName;
            }
        }
    }
}

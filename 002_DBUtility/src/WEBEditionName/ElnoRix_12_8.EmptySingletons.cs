using System.Text;
using System.Data;
using Singletons;


namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {
    }
}

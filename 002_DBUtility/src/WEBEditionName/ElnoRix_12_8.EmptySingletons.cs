using System.Text;
using System.Data;


namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {
    }
}

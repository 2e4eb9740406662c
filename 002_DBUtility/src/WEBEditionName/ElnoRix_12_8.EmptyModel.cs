using System;
using System.Data;
using System.Linq;
using Model;
using System.Data.SqlClient;
namespace DBUtility.WEBEditionName
{
    partial class ElnoRix_12_8 : BaseWEBEditionName
    {


    }
}

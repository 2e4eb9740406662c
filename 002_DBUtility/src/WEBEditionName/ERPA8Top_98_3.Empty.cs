using Dapper;
using log4net;
using Model;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;



namespace DBUtility.WEBEditionName
{
    partial class ERPA8Top_98_3 : BaseWEBEditionName
    {

    }//Class_end
}//Namespace_end

using static Model.Web_Query;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace DBUtility.WEBEditionName {
    partial class ElnoRix_12_8 : BaseWEBEditionName {
    }
}

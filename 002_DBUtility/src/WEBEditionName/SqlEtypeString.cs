namespace DBUtility.WEBEditionName
{
    /// <summary>The employee (code, name) rows of the A8 loading bills (JCAA: bill JCAAA2, flag JCAAB2).</summary>
    internal sealed class SqlEtypeString
    {
        internal string GetEtypeInfoString(string where) { return "SELECT JCAAC2 AS EtypeCode, JCAAD2 AS EtypeName FROM JCAA WHERE 1=1 " + where; }
    }
}

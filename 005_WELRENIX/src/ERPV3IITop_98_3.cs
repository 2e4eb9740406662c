/*
 * Builds one SQL installation script from many generated fragments, runs it against the database,
 * and reports whether the script had enough statements. Initial_SQLTableInstallData fills an array
 * of delegates, each of which turns the install-data object into a text fragment. Each fragment
 * goes into a slot whose index comes from NumberTable, so the text order is set by that table
 * rather than by the delegate list. The fragments are joined and the caller's SqlStr is added
 * after them. The whole text, with InstallDataScript in front, is then passed in a single call to
 * DbHelperSQL.ExecuteSql, and the statement count of the joined text decides the return value.
 */
using System;
using App;
using DBUtility;

namespace WELRENIX
{
    internal partial class ERPV3IITop_98_3 : BasePhoneInterface
    {
        #region Initial_SQLTableInstallData 初始化数据库

        /// <summary>
        /// 如果是想为指定的数据库添加数据，则这里传递，否则直接输入 "" 即可
        /// </summary>
        public bool Initial_SQLTableInstallData(string SqlStr, Initial_SQLTableInstallData InstallData)
        {
            // ReferenceEquals tests identity, not value, so only the exact InstallDataSet.Default
            // instance is swapped for a new data set. A separately built object with the
            // same contents is passed through unchanged.
            if (object.ReferenceEquals(InstallData, InstallDataSet.Default))
                InstallData = new Initial_SQLTableInstallData();
            // Each entry is a Build method group converted to a delegate that takes the
            // install-data object and returns a string. Every builder gets the same InstallData
            // instance, so a builder that changes it affects the builders called after it. The
            // loop below calls them in this list order, one call per entry. That holds even where
            // their text lands elsewhere in the final script. The region markers inside the
            // initializer only group lines, and the trailing comma after the last entry is allowed
            // by C#.
            Func<Initial_SQLTableInstallData, string>[] scripts = {
                          #region 添加初始数据
                          ScriptHolder01.Build, SingletonHolder0622.Build, SingletonHolder052.Build,
                          ScriptHolder02.Build, InstanceHolder22.Build, InstanceHolder087.Build,
                          SingletonHolder0152.Build, SingletonHolder132.Build, SingletonHolder116.Build,
                          InstanceHolder016.Build, ScriptHolder03.Build, SingletonHolder1372.Build,
                          SingletonHolder0772.Build, SingletonHolder073.Build, ScriptHolder04.Build,
                          InstanceHolder34.Build, ScriptHolder05.Build, InstanceHolder106.Build,
                          SingletonHolder034.Build, SingletonHolder109.Build, InstanceHolder084.Build,
                          InstanceHolder21.Build, SingletonHolder0302.Build, InstanceHolder005.Build,
                          SingletonHolder078.Build, ScriptHolder06.Build, InstanceHolder143.Build,
                          InstanceHolder019.Build, InstanceHolder049.Build, InstanceHolder104.Build,
                          InstanceHolder140.Build, ScriptHolder07.Build, InstanceHolder30.Build,
                          SingletonHolder0492.Build, SingletonHolder007.Build, InstanceHolder24.Build,
                          ScriptHolder08.Build, SingletonHolder0222.Build, ScriptHolder09.Build,
                          InstanceHolder096.Build, ScriptHolder10.Build, InstanceHolder007.Build,
                          InstanceHolder101.Build, SingletonHolder0482.Build, SingletonHolder102.Build,
                          ScriptHolder11.Build, ScriptHolder12.Build, ScriptHolder13.Build,
                          ScriptHolder14.Build, ScriptHolder15.Build, ScriptHolder16.Build,
                          SingletonHolder010.Build, SingletonHolder074.Build, ScriptHolder17.Build,
                          ScriptHolder18.Build, SingletonHolder0902.Build, SingletonHolder0562.Build,
                          ScriptHolder19.Build, InstanceHolder043.Build, InstanceHolder04.Build,
                          ScriptHolder20.Build, SingletonHolder0572.Build, ScriptHolder21.Build,
                          InstanceHolder082.Build, SingletonHolder141.Build, ScriptHolder22.Build,
                          ScriptHolder23.Build, SingletonHolder134.Build, ScriptHolder24.Build,
                          SingletonHolder0812.Build, SingletonHolder0982.Build, ScriptHolder25.Build,
                          SingletonHolder0322.Build, SingletonHolder1232.Build, InstanceHolder103.Build,
                          ScriptHolder26.Build, ScriptHolder27.Build, ScriptHolder28.Build,
                          ScriptHolder29.Build, SingletonHolder1222.Build, SingletonHolder087.Build,
                          SingletonHolder016.Build, SingletonHolder107.Build, SingletonHolder018.Build,
                          ScriptHolder30.Build, InstanceHolder065.Build, InstanceHolder033.Build,
                          ScriptHolder31.Build, SingletonHolder1112.Build, InstanceHolder001.Build,
                          ScriptHolder32.Build, ScriptHolder33.Build, SingletonHolder1362.Build,
                          InstanceHolder086.Build, ScriptHolder34.Build, ScriptHolder35.Build,
                          InstanceHolder36.Build, SingletonHolder044.Build, SingletonHolder0882.Build,
                          InstanceHolder13.Build, InstanceHolder077.Build, SingletonHolder0672.Build,
                          InstanceHolder078.Build, ScriptHolder36.Build, SingletonHolder050.Build,
                          ScriptHolder37.Build, SingletonHolder0212.Build, InstanceHolder093.Build,
                          ScriptHolder38.Build, SingletonHolder048.Build, ScriptHolder39.Build,
                          InstanceHolder11.Build, SingletonHolder022.Build, SharedValueHolder04.Build,
                          InstanceHolder135.Build, InstanceHolder16.Build, SingletonHolder0602.Build,
                          ScriptHolder40.Build, SingletonHolder021.Build, SingletonHolder085.Build,
                          ScriptHolder41.Build, SingletonHolder0762.Build, ScriptHolder42.Build,
                          InstanceHolder006.Build, SingletonHolder041.Build, InstanceHolder09.Build,
                          ScriptHolder43.Build, InstanceHolder089.Build, InstanceHolder12.Build,
                          InstanceHolder29.Build, SingletonHolder100.Build, InstanceHolder122.Build,
                          InstanceHolder002.Build, SingletonHolder106.Build, SingletonHolder0412.Build,
                          SingletonHolder075.Build, ScriptHolder44.Build, SingletonHolder0122.Build,
                          SingletonHolder111.Build, ScriptHolder45.Build, SingletonHolder0742.Build,
                          InstanceHolder08.Build, SingletonHolder130.Build, SingletonHolder099.Build,
                          ScriptHolder46.Build, SingletonHolder0932.Build, SingletonHolder0692.Build,
                          ScriptHolder47.Build, ScriptHolder48.Build, InstanceHolder25.Build,
                          InstanceHolder126.Build, InstanceHolder060.Build, ScriptHolder49.Build,
                          SingletonHolder1082.Build, InstanceHolder048.Build, InstanceHolder076.Build,
                          SingletonHolder0352.Build, SingletonHolder061.Build, SingletonHolder114.Build,
                          SingletonHolder0022.Build, ScriptHolder50.Build, InstanceHolder133.Build,
                          InstanceHolder142.Build, SingletonHolder1142.Build, SingletonHolder142.Build,
                          SingletonHolder1412.Build, SingletonHolder033.Build, SingletonHolder1042.Build,
                          ScriptHolder51.Build, InstanceHolder009.Build, SingletonHolder136.Build,
                          InstanceHolder028.Build, SingletonHolder0392.Build, ScriptHolder52.Build,
                          SingletonHolder0642.Build, SingletonHolder1162.Build, ScriptHolder53.Build,
                          SingletonHolder1022.Build, ScriptHolder54.Build, SingletonHolder1212.Build,
                          InstanceHolder110.Build, InstanceHolder032.Build, ScriptHolder55.Build,
                          SingletonHolder0682.Build, SingletonHolder006.Build, SharedValueHolder09.Build,
                          InstanceHolder014.Build, InstanceHolder109.Build, ScriptHolder56.Build,
                          SingletonHolder0172.Build, ScriptHolder57.Build, InstanceHolder15.Build,
                          SingletonHolder1282.Build, InstanceHolder32.Build, SingletonHolder0052.Build,
                          SingletonHolder066.Build, InstanceHolder099.Build, ScriptHolder58.Build,
                          ScriptHolder59.Build, ScriptHolder60.Build, SingletonHolder039.Build,
                          ScriptHolder61.Build, SingletonHolder0282.Build, InstanceHolder068.Build,
                          ScriptHolder62.Build, ScriptHolder63.Build, InstanceHolder069.Build,
                          SingletonHolder103.Build, SingletonHolder148.Build, SingletonHolder083.Build,
                          SingletonHolder0232.Build, SingletonHolder0512.Build, InstanceHolder01.Build,
                          ScriptHolder64.Build, ScriptHolder65.Build, InstanceHolder132.Build,
                          InstanceHolder20.Build, SingletonHolder0362.Build, SingletonHolder092.Build,
                          ScriptHolder66.Build, SingletonHolder0922.Build, InstanceHolder44.Build,
                          InstanceHolder031.Build, ScriptHolder67.Build, SingletonHolder0452.Build,
                          ScriptHolder68.Build, InstanceHolder35.Build, SingletonHolder038.Build,
                          SingletonHolder029.Build, SingletonHolder124.Build, ScriptHolder69.Build,
                          SingletonHolder045.Build, SingletonHolder0852.Build, InstanceHolder105.Build,
                          SingletonHolder013.Build, ScriptHolder70.Build, InstanceHolder130.Build,
                          InstanceHolder047.Build, ScriptHolder71.Build, ScriptHolder72.Build,
                          ScriptHolder73.Build, InstanceHolder038.Build, ScriptHolder74.Build,
                          ScriptHolder75.Build, SingletonHolder091.Build, SingletonHolder080.Build,
                          ScriptHolder76.Build, InstanceHolder062.Build, ScriptHolder77.Build,
                          InstanceHolder058.Build, ScriptHolder78.Build, InstanceHolder042.Build,
                          SingletonHolder126.Build, SingletonHolder105.Build, SingletonHolder0082.Build,
                          SingletonHolder0652.Build, InstanceHolder015.Build, InstanceHolder28.Build,
                          ScriptHolder79.Build, InstanceHolder19.Build, SingletonHolder0892.Build,
                          SingletonHolder133.Build, SingletonHolder040.Build, ScriptHolder80.Build,
                          InstanceHolder074.Build, ScriptHolder81.Build, InstanceHolder059.Build,
                          SingletonHolder027.Build, InstanceHolder017.Build, ScriptHolder82.Build,
                          SingletonHolder057.Build, SharedValueHolder08.Build, SingletonHolder0732.Build,
                          SharedValueHolder01.Build, ScriptHolder83.Build, ScriptHolder84.Build,
                          ScriptHolder85.Build, InstanceHolder022.Build, SingletonHolder098.Build,
                          InstanceHolder064.Build, SingletonHolder0522.Build,
                          #endregion
                          };
            // The slot count is read from NumberTable under key 32048 and does not depend on
            // scripts.Length. Any slot that no builder writes stays null. Any index the table
            // yields outside 0 to length minus 1 makes the assignment below throw
            // IndexOutOfRangeException. In that case nothing is executed.
            string[] sArray = new string[NumberTable.Get(32048)];
            // For delegate i, the target slot is the table value at key 32052 + 4 * i. For
            // example, i = 0 reads key 32052, i = 1 reads key 32056, and i = 2 reads key 32060. If
            // two keys give the same slot, the later delegate's text replaces the earlier one.
            // Each builder still runs even when its text is replaced.
            for (int i = 0; i < scripts.Length; i++)
                sArray[NumberTable.Get(32052 + 4 * i)] = scripts[i](InstallData);
            // string.Concat over the array joins the slots in index order, not in delegate order.
            // It treats null elements as empty, so unfilled slots add nothing. A fragment that
            // ends without a separator runs straight into the next one, because no separator is
            // inserted.
            string allText = string.Concat(sArray);
            // The caller's extra SQL always comes after every generated fragment, so it can refer
            // to anything the fragments set up. string.Concat treats a null SqlStr as empty, so
            // passing null does not throw here.
            allText = string.Concat(allText, SqlStr);
            // InstallDataScript is prepended only for execution. It is not stored back into
            // allText, so the statement count in the return expression ignores it. The return
            // value of ExecuteSql is discarded, and the method's result comes only from the
            // statement count. Execution happens before that count is taken. If ExecuteSql throws,
            // the exception propagates and no bool is returned.
            DbHelperSQL.ExecuteSql(string.Concat(InstallDataScript, allText));
            // The result is computed from allText without the InstallDataScript part. The
            // statement count is compared with the threshold at key 33176, and the value read at
            // key 33184 or 33180 is chosen. The method returns true exactly when the chosen value
            // is nonzero.
            return (ScriptStatements.Count(allText) > NumberTable.Get(33176) ? NumberTable.Get(33184) : NumberTable.Get(33180)) != 0;
        }

        #endregion
    }
}

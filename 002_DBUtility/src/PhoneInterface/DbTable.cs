/*
 * Creates a SQLite database file and runs table-creation statements against it, reporting success
 * as a bool. Both public methods follow one pattern: call SqliteFile.Create on the given path,
 * prefix the path with a looked-up string, and pass that prefixed value with each statement to
 * DbHelperSQLite.Exec. Statements, thresholds and return values are not literals but numeric ids
 * resolved through StringResources.GetString and IntConstants.GetInt. CreateSqliteDb walks a table
 * of many steps in order and stops at the first failing one. CreateSQLiteGoodsStocksDb runs a
 * single statement.
 */
using System.Linq;
using System.Text;
using Singletons;
namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// Static and stateless apart from the read-only step table, so the methods can be called in
    /// any order.
    /// </summary>
    public static class DbTable
    {

        private const int SelfAppendStep = 11;

        // 每行：语句资源编号，失败阈值编号，失败返回值编号
        private static readonly int[,] CreateSqliteDbSteps =
        {
            { 8946657, 235256, 235260 },
            { 8949999, 235268, 235272 },
            { 8952085, 235280, 235284 },
            { 8955489, 235292, 235296 },
            { 8958079, 235304, 235308 },
            { 8959581, 235316, 235320 },
            { 8960701, 235328, 235332 },
            { 8966047, 235340, 235344 },
            { 8968209, 235352, 235356 },
            { 8971533, 235364, 235368 },
            { 8978277, 235376, 235380 },
            { 8979799, 235388, 235392 },
            { 8981223, 235400, 235404 },
            { 8982609, 235412, 235416 },
            { 8985433, 235424, 235428 },
            { 8986771, 235436, 235440 },
            { 8988987, 235448, 235452 },
            { 8990397, 235460, 235464 },
            { 8992977, 235472, 235476 },
            { 8993785, 235484, 235488 },
            { 8995487, 235496, 235500 },
            { 8997053, 235508, 235512 },
            { 8998313, 235520, 235524 },
            { 8999659, 235532, 235536 },
            { 9001489, 235544, 235548 },
            { 9006969, 235556, 235560 },
            { 9010783, 235568, 235572 },
            { 9012209, 235580, 235584 },
            { 9013783, 235592, 235596 },
            { 9015215, 235604, 235608 },
            { 9017955, 235616, 235620 },
            { 9019517, 235628, 235632 },
            { 9023389, 235640, 235644 },
            { 9024733, 235652, 235656 },
            { 9025477, 235664, 235668 },
            { 9027401, 235676, 235680 },
            { 9029139, 235688, 235692 },
            { 9035983, 235700, 235704 },
            { 9037295, 235712, 235716 },
            { 9039041, 235724, 235728 },
            { 9039955, 235736, 235740 },
            { 9041657, 235748, 235752 },
            { 9044297, 235760, 235764 },
            { 9047427, 235772, 235776 },
            { 9050091, 235784, 235788 },
            { 9052813, 235796, 235800 },
            { 9055241, 235808, 235812 },
            { 9061523, 235820, 235824 },
            { 9064533, 235832, 235836 },
            { 9068331, 235844, 235848 },
            { 9071683, 235856, 235860 },
            { 9078577, 235868, 235872 },
            { 9080015, 235880, 235884 },
            { 9081801, 235892, 235896 },
            { 9083641, 235904, 235908 },
            { 9086499, 235916, 235920 },
            { 9103321, 235928, 235932 },
            { 9105375, 235940, 235944 },
            { 9107031, 235952, 235956 },
            { 9119955, 235964, 235968 },
            { 9122031, 235976, 235980 },
            { 9122419, 235988, 235992 },
            { 9124431, 236000, 236004 },
            { 9125749, 236012, 236016 },
            { 9126945, 236024, 236028 },
            { 9128267, 236036, 236040 },
            { 9129463, 236048, 236052 },
            { 9130659, 236060, 236064 },
            { 9131879, 236072, 236076 },
            { 9133075, 236084, 236088 },
            { 9134301, 236096, 236100 },
            { 9134925, 236108, 236112 },
            { 9136985, 236120, 236124 },
            { 9140517, 236132, 236136 },
            { 9141767, 236144, 236148 },
            { 9143049, 236156, 236160 },
            { 9144277, 236168, 236172 },
            { 9145093, 236180, 236184 },
            { 9149457, 236192, 236196 },
            { 9154483, 236204, 236208 },
            { 9156011, 236216, 236220 },
            { 9158091, 236228, 236232 },
            { 9160329, 236240, 236244 },
            { 9163253, 236252, 236256 },
            { 9165439, 236264, 236268 },
            { 9167737, 236276, 236280 },
            { 9169993, 236284, 236288 },
            { 9172319, 236292, 236296 },
            { 9174197, 236300, 236304 },
            { 9176643, 236308, 236312 },
            { 9179843, 236316, 236320 },
            { 9181601, 236324, 236328 },
            { 9183965, 236332, 236336 },
            { 9185945, 236340, 236344 },
            { 9187621, 236348, 236352 },
            { 9191505, 236356, 236360 },
            { 9193659, 236364, 236368 },
            { 9195803, 236372, 236376 },
            { 9198545, 236380, 236384 },
            { 9200007, 236388, 236392 },
            { 9200929, 236396, 236400 },
            { 9202327, 236404, 236408 },
            { 9204859, 236412, 236416 },
            { 9206931, 236420, 236424 },
            { 9208225, 236428, 236432 },
            { 9211691, 236436, 236440 },
            { 9213497, 236444, 236448 },
            { 9214973, 236452, 236456 },
            { 9216435, 236460, 236464 },
            { 9218443, 236468, 236472 },
            { 9220475, 236476, 236480 },
            { 9222353, 236484, 236488 },
            { 9224377, 236492, 236496 },
            { 9226853, 236500, 236504 },
            { 9229055, 236508, 236512 },
            { 9231313, 236516, 236520 },
            { 9232783, 236524, 236528 },
            { 9235047, 236532, 236536 },
            { 9236515, 236540, 236544 },
            { 9238199, 236548, 236552 },
            { 9240455, 236556, 236560 },
            { 9242191, 236564, 236568 },
            { 9246217, 236572, 236576 }
        };

        /// <summary>
        /// 创建sqlite数据库并依次执行建表语句
        /// </summary>
        /// <returns></returns>
        public static bool CreateSqliteDb(string SqliteFileData)
        {
            bool returnTrue;


            // Holds the Exec result of the current step only; it is overwritten on every pass.
            int resultCode;

            returnTrue = SqliteFile.Create(SqliteFileData);
            // The file is created from the bare path, and only afterwards is the prefixed form
            // built, so Exec receives a different string than SqliteFile.Create did.
            SqliteFileData = string.Concat(StringResources.GetString(8946632), SqliteFileData);
            // The create result is turned into 1 or 0 and compared with a looked-up constant; on a
            // match the method returns at once, converting another looked-up int to bool (any
            // non-zero value means true) and running no statements.
            if ((returnTrue ? 1 : 0) == IntConstants.GetInt(235244))
            {
                return IntConstants.GetInt(235248) != 0;
            }

            // One builder is reused for every step and emptied after each Exec, so each call
            // receives exactly one statement.
            StringBuilder sqlBuilder = new StringBuilder();
            // Example for row 0: statement 8946657 is fetched and executed; if the result is below
            // GetInt(235256), the method returns GetInt(235260) != 0, and rows 1 onward never run.
            for (int i = 0; i < CreateSqliteDbSteps.GetLength(0); i++)
            {
                string statement = StringResources.GetString(CreateSqliteDbSteps[i, 0]);
                if (i == SelfAppendStep)
                {
                    sqlBuilder.Append(statement);
                }
                else
                {
                    sqlBuilder.Append(statement);
                }

                resultCode = DbHelperSQLite.Exec(SqliteFileData, sqlBuilder.ToString());
                sqlBuilder.Clear();
                // An early return leaves the statements run before this step in place; nothing
                // here undoes them.
                if (resultCode < IntConstants.GetInt(CreateSqliteDbSteps[i, 1]))
                {
                    return IntConstants.GetInt(CreateSqliteDbSteps[i, 2]) != 0;
                }
            }

            // Reached only when every step met its threshold; the value is the SqliteFile.Create
            // result, which the check above has already tested against its constant.
            return returnTrue;
        }

        /// <summary>
        /// 创建商品库存sqlite数据库
        /// </summary>
        /// <returns></returns>
        public static bool CreateSQLiteGoodsStocksDb(string SqliteFileData)
        {
            bool returnTrue;

            int resultCode;

            // Same create-then-prefix sequence as CreateSqliteDb, but the early-exit check and its
            // return value use their own constant ids.
            returnTrue = SqliteFile.Create(SqliteFileData);
            SqliteFileData = string.Concat(StringResources.GetString(8946632), SqliteFileData);
            if ((returnTrue ? 1 : 0) == IntConstants.GetInt(236588))
            {
                return IntConstants.GetInt(236592) != 0;
            }

            StringBuilder sqlBuilder = new StringBuilder();
            // Only one statement is run, so there is no step table or loop; the builder is filled
            // and cleared once.
            sqlBuilder.Append(StringResources.GetString(9250585));
            resultCode = DbHelperSQLite.Exec(SqliteFileData, sqlBuilder.ToString());
            sqlBuilder.Clear();
            // If Exec returns less than the looked-up minimum, the method returns the looked-up
            // failure value converted to bool; otherwise it falls through to return the create
            // result.
            if (resultCode < IntConstants.GetInt(236600))
            {
                return IntConstants.GetInt(236604) != 0;
            }

            return returnTrue;
        }
    }
}

/*
 * Chooses a command text from an edition name and a base-data category, and for two of the methods
 * runs it against a named database. Every method tests the edition in three tiers: an exact match
 * on one literal, then a substring of the edition compared with a resource string, then a
 * catch-all branch. GraspBaseDataID and GraspBaseDataTypeID open a DbContext for DbName, execute
 * the chosen text with one anonymous-object argument, and read one column of the first returned
 * row. GraspBaseDataFieldID and both GraspBaseDataFieldTypeID overloads only return the chosen
 * text and touch no database. BusinessScope is handled only in the substring-matched tier of the
 * methods that test category there.
 */
using System.Data;
using System.Text;
using Model;
using Singletons;

namespace DBUtility
{
    public partial class GraspBaseData
    {
        public GraspBaseData()
        { }

        /// <summary>
        /// Returns an integer read from the first row of a query chosen by edition and category and
        /// run with typeid as its argument. An empty result, an unmatched category or an empty
        /// column value all produce 0.
        /// </summary>
        public int GraspBaseDataID(string DbName, string EditionName, GraspBaseDataEnum TableType, string typeid)
        {
            // SqlText staying empty is the signal, checked after the context opens, that no query
            // should run.
            string SqlText = string.Empty;
            DataTable dt = new DataTable();

            // The exact literal is tested first, so an edition equal to it never reaches the
            // substring test in the else-if. Any other edition goes through Substring, which
            // throws NullReferenceException for a null EditionName and ArgumentOutOfRangeException
            // when the string is shorter than the start plus length drawn from IntConstants.
            if (EditionName == "20171112")
            {
                // These are separate ifs, not else-ifs, so every check runs and the last one that
                // matches decides SqlText. Comparing through int casts compares the enum members'
                // underlying values.
                if ((int)GraspBaseDataEnum.ApprovedDrugStorageMethod == (int)TableType)
                {
                    SqlText = string.Format("20170319");
                }
                if ((int)GraspBaseDataEnum.AccompanyingDocumentTypeID == (int)TableType)
                {
                    SqlText = string.Format("20170324");
                }
                if (((int)GraspBaseDataEnum.DrugsUnit) == (int)TableType)
                {
                    SqlText = string.Format("20170322");
                }
                if ((int)GraspBaseDataEnum.DrugType == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                // DrugType and DrugDosageForm select the same text here, so both categories run
                // the same query.
                if (((int)GraspBaseDataEnum.DrugDosageForm) == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.EnterpriseScaleType) == (int)TableType)
                {
                    SqlText = string.Format("20170519");
                }
            }
            else if (EditionName.Substring(IntConstants.GetInt(20776), IntConstants.GetInt(20780)) == StringResources.GetString(46947))
            {
                if ((int)GraspBaseDataEnum.ApprovedDrugStorageMethod == (int)TableType)
                {
                    SqlText = string.Format("20170319");
                }
                // BusinessScope has a check only in this tier; for the exact edition or the
                // catch-all branch it leaves SqlText empty, and the method returns 0 without
                // querying.
                if ((int)GraspBaseDataEnum.BusinessScope == (int)TableType)
                {
                    SqlText = string.Format("20170824");
                }
                if ((int)GraspBaseDataEnum.AccompanyingDocumentTypeID == (int)TableType)
                {
                    SqlText = string.Format("20170324");
                }
                if (((int)GraspBaseDataEnum.DrugsUnit) == (int)TableType)
                {
                    SqlText = string.Format("20170322");
                }
                if ((int)GraspBaseDataEnum.DrugType == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.DrugDosageForm) == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.EnterpriseScaleType) == (int)TableType)
                {
                    SqlText = string.Format("20170519");
                }
            }
            else
            {
                // The catch-all tier maps the same six categories to the same texts as the
                // exact-edition tier.
                if ((int)GraspBaseDataEnum.ApprovedDrugStorageMethod == (int)TableType)
                {
                    SqlText = string.Format("20170319");
                }
                if ((int)GraspBaseDataEnum.AccompanyingDocumentTypeID == (int)TableType)
                {
                    SqlText = string.Format("20170324");
                }
                if (((int)GraspBaseDataEnum.DrugsUnit) == (int)TableType)
                {
                    SqlText = string.Format("20170322");
                }
                if ((int)GraspBaseDataEnum.DrugType == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.DrugDosageForm) == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.EnterpriseScaleType) == (int)TableType)
                {
                    SqlText = string.Format("20170519");
                }
            }

            // The context is created before the emptiness check, so an unmatched category still
            // constructs it but runs nothing and falls through to return 0. The using block
            // disposes it on both return paths.
            using (DbContext dh = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                if (!string.IsNullOrEmpty(SqlText))
                {
                    // The argument goes in as an anonymous object whose single member is named
                    // typeid, alongside the chosen text run as CommandType.Text.
                    dt = dh.ExecuteDataTable(SqlText, new { typeid }, null, null, CommandType.Text);

                    if (dt.Rows.Count > 0)
                    {
                        // The column is named by resource 192733 and its value is read through
                        // ToString, which gives an empty string for DBNull. A null column
                        // therefore yields 0, a value of "12" yields 12, and non-numeric text
                        // makes int.Parse throw FormatException.
                        return string.IsNullOrEmpty(dt.Rows[0][StringResources.GetString(192733)].ToString()) ? 0 : int.Parse(dt.Rows[0][StringResources.GetString(192733)].ToString());
                    }
                }

                // Reached when no text was chosen or the query returned no rows, so a caller
                // cannot tell these cases apart from a stored empty value.
                return 0;
            }
        }
        /// <summary>
        /// Counterpart to GraspBaseDataID that takes an int ID and returns the text of the first
        /// row's column named by resource 194603. It returns an empty string when no category
        /// matches or no row comes back.
        /// </summary>
        public string GraspBaseDataTypeID(string DbName, string EditionName, GraspBaseDataEnum TableType, int ID)
        {
            string SqlText = string.Empty;
            DataTable dt = new DataTable();

            // The tiers have the same layout as in GraspBaseDataID, but most categories choose a
            // different text. EnterpriseScaleType chooses the same text in both methods.
            if (EditionName == "20171112")
            {
                if ((int)(GraspBaseDataEnum.ApprovedDrugStorageMethod) == (int)TableType)
                {
                    SqlText = string.Format("20170324");
                }
                if ((int)(GraspBaseDataEnum.AccompanyingDocumentTypeID) == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.DrugsUnit) == (int)TableType)
                {
                    SqlText = string.Format("20170327");
                }
                if ((int)(GraspBaseDataEnum.DrugType) == (int)TableType)
                {
                    // DrugType and DrugDosageForm again share one text, so both categories run the
                    // same query.
                    SqlText = string.Format("20170404");
                }
                if (((int)GraspBaseDataEnum.DrugDosageForm) == (int)TableType)
                {
                    SqlText = string.Format("20170404");
                }
                if ((int)(GraspBaseDataEnum.EnterpriseScaleType) == (int)TableType)
                {
                    SqlText = string.Format("20170519");
                }
            }
            else if (EditionName.Substring(IntConstants.GetInt(20964), IntConstants.GetInt(20968)) == StringResources.GetString(46947))
            {
                if ((int)(GraspBaseDataEnum.ApprovedDrugStorageMethod) == (int)TableType)
                {
                    SqlText = string.Format("20170324");
                }
                // BusinessScope is recognised only in this middle tier, as in GraspBaseDataID;
                // elsewhere it ends at the early empty return.
                if ((int)GraspBaseDataEnum.BusinessScope == (int)TableType)
                {
                    SqlText = string.Format("20170907");
                }
                if ((int)(GraspBaseDataEnum.AccompanyingDocumentTypeID) == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.DrugsUnit) == (int)TableType)
                {
                    SqlText = string.Format("20170327");
                }
                if ((int)(GraspBaseDataEnum.DrugType) == (int)TableType)
                {
                    SqlText = string.Format("20170404");
                }
                if (((int)GraspBaseDataEnum.DrugDosageForm) == (int)TableType)
                {
                    SqlText = string.Format("20170404");
                }
                if ((int)(GraspBaseDataEnum.EnterpriseScaleType) == (int)TableType)
                {
                    SqlText = string.Format("20170519");
                }
            }
            else
            {
                if ((int)(GraspBaseDataEnum.ApprovedDrugStorageMethod) == (int)TableType)
                {
                    SqlText = string.Format("20170324");
                }
                if ((int)(GraspBaseDataEnum.AccompanyingDocumentTypeID) == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.DrugsUnit) == (int)TableType)
                {
                    SqlText = string.Format("20170327");
                }
                if ((int)(GraspBaseDataEnum.DrugType) == (int)TableType)
                {
                    SqlText = string.Format("20170404");
                }
                if (((int)GraspBaseDataEnum.DrugDosageForm) == (int)TableType)
                {
                    SqlText = string.Format("20170404");
                }
                if ((int)(GraspBaseDataEnum.EnterpriseScaleType) == (int)TableType)
                {
                    SqlText = string.Format("20170519");
                }
            }

            // As in GraspBaseDataID, an unmatched category leaves SqlText empty, so no query is
            // run and an empty string is returned.
            if (string.IsNullOrEmpty(SqlText))
            {
                return string.Empty;
            }
            // Unlike GraspBaseDataID, the context is opened only once a non-empty text is known.
            using (DbContext dh = new DbContext(ConnectionStringProvider.GetConnection(), DbName))
            {
                // The anonymous object's single member is named ID.
                dt = dh.ExecuteDataTable(SqlText, new { ID }, null, null, CommandType.Text);

                if (dt.Rows.Count > 0)
                {
                    // ToString turns a DBNull column into an empty string, so a null value and a
                    // missing row both return empty.
                    return dt.Rows[0][StringResources.GetString(194603)].ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the chosen text itself and opens no connection, which is why it takes no
        /// database name. In the first two tiers its choices match GraspBaseDataTypeID's except for
        /// DrugsUnit.
        /// </summary>
        public string GraspBaseDataFieldID(string EditionName, GraspBaseDataEnum TableType)
        {
            string SqlText = string.Empty;
            DataTable dt = new DataTable();

            if (EditionName == "20171112")
            {
                if ((int)(GraspBaseDataEnum.ApprovedDrugStorageMethod) == (int)TableType)
                {
                    SqlText = string.Format("20170324");
                }
                if ((int)(GraspBaseDataEnum.AccompanyingDocumentTypeID) == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.DrugsUnit) == (int)TableType)
                {
                    SqlText = string.Format("20170322");
                }
                if ((int)(GraspBaseDataEnum.DrugType) == (int)TableType)
                {
                    SqlText = string.Format("20170404");
                }
                if (((int)GraspBaseDataEnum.DrugDosageForm) == (int)TableType)
                {
                    SqlText = string.Format("20170404");
                }
                if ((int)GraspBaseDataEnum.EnterpriseScaleType == (int)TableType)
                {
                    SqlText = string.Format("20170519");
                }
            }
            else if (EditionName.Substring(IntConstants.GetInt(21136), IntConstants.GetInt(21140)) == StringResources.GetString(46947))
            {
                if ((int)(GraspBaseDataEnum.ApprovedDrugStorageMethod) == (int)TableType)
                {
                    SqlText = string.Format("20170324");
                }
                if ((int)GraspBaseDataEnum.BusinessScope == (int)TableType)
                {
                    SqlText = string.Format("20170907");
                }
                if ((int)(GraspBaseDataEnum.AccompanyingDocumentTypeID) == (int)TableType)
                {
                    SqlText = string.Format("20170329");
                }
                if (((int)GraspBaseDataEnum.DrugsUnit) == (int)TableType)
                {
                    SqlText = string.Format("20170322");
                }
                if ((int)(GraspBaseDataEnum.DrugType) == (int)TableType)
                {
                    SqlText = string.Format("20170404");
                }
                if (((int)GraspBaseDataEnum.DrugDosageForm) == (int)TableType)
                {
                    SqlText = string.Format("20170404");
                }
                if ((int)GraspBaseDataEnum.EnterpriseScaleType == (int)TableType)
                {
                    SqlText = string.Format("20170519");
                }
            }
            else
            {
                // The catch-all tier ignores TableType, so every category gets this one text. In
                // the other tiers a category without a check returns an empty string.
                SqlText = string.Format("20170324");
            }
            return SqlText;
        }
        /// <summary>
        /// Delegates with GraspBaseDataValeEnum.Identity, so callers that pass no value kind get
        /// the Identity text.
        /// </summary>
        public string GraspBaseDataFieldTypeID(string EditionName, GraspBaseDataEnum TableType)
        {
            return GraspBaseDataFieldTypeID(EditionName, TableType, GraspBaseDataValeEnum.Identity);
        }

        /// <summary>
        /// Chooses a text by edition, category and value kind, among Identity, IdentityTypeID and
        /// ID, without touching a database. Each test is a separate if, so the last match wins. A
        /// kind outside those three, or a category with no check in the exact-edition tier, leaves
        /// the result empty.
        /// </summary>
        public string GraspBaseDataFieldTypeID(string EditionName, GraspBaseDataEnum TableType, GraspBaseDataValeEnum DataTypeValue)
        {
            string SqlText = string.Empty;
            DataTable dt = new DataTable();

            // In the exact-edition tier each category has its own nested test of all three value
            // kinds. BusinessScope has no entry here and yields an empty string.
            if (EditionName == "20171112")
            {
                if ((int)(GraspBaseDataEnum.ApprovedDrugStorageMethod) == (int)TableType)
                {
                    if ((int)GraspBaseDataValeEnum.Identity == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170330");
                    }
                    if ((int)GraspBaseDataValeEnum.IdentityTypeID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170331");
                    }
                    if ((int)GraspBaseDataValeEnum.ID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170331");
                    }
                }
                if ((int)(GraspBaseDataEnum.AccompanyingDocumentTypeID) == (int)TableType)
                {
                    if ((int)GraspBaseDataValeEnum.Identity == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170331");
                    }
                    if ((int)GraspBaseDataValeEnum.IdentityTypeID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170331");
                    }
                    if ((int)GraspBaseDataValeEnum.ID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170331");
                    }
                }
                // DrugsUnit is the only category in this tier whose IdentityTypeID text differs
                // from its Identity and ID texts.
                if (((int)GraspBaseDataEnum.DrugsUnit) == (int)TableType)
                {
                    if ((int)GraspBaseDataValeEnum.Identity == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170331");
                    }
                    if ((int)GraspBaseDataValeEnum.IdentityTypeID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170327");
                    }
                    if ((int)GraspBaseDataValeEnum.ID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170331");
                    }
                }
                if ((int)(GraspBaseDataEnum.DrugType) == (int)TableType)
                {
                    if ((int)GraspBaseDataValeEnum.Identity == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170404");
                    }
                    if ((int)GraspBaseDataValeEnum.IdentityTypeID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170404");
                    }
                    if ((int)GraspBaseDataValeEnum.ID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170404");
                    }
                }
                if (((int)GraspBaseDataEnum.DrugDosageForm) == (int)TableType)
                {
                    if ((int)GraspBaseDataValeEnum.Identity == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170404");
                    }
                    if ((int)GraspBaseDataValeEnum.IdentityTypeID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170404");
                    }
                    if ((int)GraspBaseDataValeEnum.ID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170404");
                    }
                }
                // EnterpriseScaleType gives one text for all three value kinds, so DataTypeValue
                // does not change its result.
                if ((int)GraspBaseDataEnum.EnterpriseScaleType == (int)TableType)
                {
                    if ((int)GraspBaseDataValeEnum.Identity == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20180710");
                    }
                    if ((int)GraspBaseDataValeEnum.IdentityTypeID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20180710");
                    }
                    if ((int)GraspBaseDataValeEnum.ID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20180710");
                    }
                }
            }
            else if (EditionName.Substring(IntConstants.GetInt(21376), IntConstants.GetInt(21380)) == StringResources.GetString(46947))
            {
                // The middle tier only separates ApprovedDrugStorageMethod from every other
                // category. BusinessScope, EnterpriseScaleType and any other member all take the
                // else branch below. For ApprovedDrugStorageMethod, all three value kinds return
                // the same text.
                if ((int)(GraspBaseDataEnum.ApprovedDrugStorageMethod) == (int)TableType)
                {
                    if ((int)GraspBaseDataValeEnum.Identity == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170324");
                    }
                    if ((int)GraspBaseDataValeEnum.IdentityTypeID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170324");
                    }
                    if ((int)GraspBaseDataValeEnum.ID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170324");
                    }
                }
                else
                {
                    // For Identity the text comes from resource 194603, the same key
                    // GraspBaseDataTypeID uses as the column name it reads. IdentityTypeID and ID
                    // share one literal text.
                    if ((int)GraspBaseDataValeEnum.Identity == (int)DataTypeValue)
                    {
                        SqlText = string.Format(StringResources.GetString(194603));
                    }
                    if ((int)GraspBaseDataValeEnum.IdentityTypeID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170324");
                    }
                    if ((int)GraspBaseDataValeEnum.ID == (int)DataTypeValue)
                    {
                        SqlText = string.Format("20170324");
                    }
                }
            }
            else
            {
                // The catch-all tier ignores TableType and chooses by value kind alone, matching
                // the middle tier's else branch.
                if ((int)GraspBaseDataValeEnum.Identity == (int)DataTypeValue)
                {
                    SqlText = string.Format(StringResources.GetString(194603));
                }
                if ((int)GraspBaseDataValeEnum.IdentityTypeID == (int)DataTypeValue)
                {
                    SqlText = string.Format("20170324");
                }
                if ((int)GraspBaseDataValeEnum.ID == (int)DataTypeValue)
                {
                    SqlText = string.Format("20170324");
                }
            }

            // An empty result here means no tier and value-kind test matched the given arguments.
            return SqlText;
        }
    }
}

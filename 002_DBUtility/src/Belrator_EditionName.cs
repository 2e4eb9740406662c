/*
 * Decides whether a serial string is entitled to a named edition. Each serial is a case label in
 * one group of a switch, and each group is tied to one of three static arrays of edition names.
 * The edition name is then tested for membership in that group's array only. The class holds no
 * instance state, and only the one static method reads the arrays.
 */
using System;
using System.Linq;
namespace DBUtility
{
public class Belrator_EditionName
{
    /// <summary>
    /// Edition names accepted for serials in the first case group, matched by exact, case-sensitive
    /// equality.
    /// </summary>
    private static string[] HH = { "HHGTJ", "HHJXC", "HH200", "HHJXC20230225", "HHJXCCWKM", "HH300", "HHJXC50", "HHGJC900", "HH500", "HH400", "HH800", "HH700", "HHSC", "HH800_ZDCW", "HHJXS", "HHJXM", "HHJXC1M", "HHJXC2", "HHJXC2M", "HHJXC3M" };
    /// <summary>
    /// Edition names accepted for serials in the second case group.
    /// </summary>
    private static string[] CGM = { "YHCGGL", "YHJXC1M", "YHJXC2", "YHJXC2M", "YHJXC3M", "CGM", "YHCGGLJXC1M", "YH2SXCX_CGGL", "GTCGM", "GTCGM_PPDC", "YHCGM", "YHCGM_ZDCW", "CGMJXC7M", "CGMJXC20230225", "YHCGM_ZDCW_20230106", "CGM_DC_YWDMR_PM", "YHCGMJXSJC307", "YHCGM_BDWL_ZDCW", "CGM_SY_YHXT_SC_DC_SDXK" };
    /// <summary>
    /// Edition names accepted for serials in the third case group.
    /// </summary>
    private static string[] ERP = { "JYERP", "WGLERP", "JYERP_CS", "JYERPVS6.0_GTFZ", "JYERP_VALDAZO", "JYERP_DL_VALDAZO", "JYERP_HQ_VALDAZO", "JYERP_DL_HQH", "JYERP_HY_VALDAZO", "JYERP_JZL_VALDAZO", "JYERP_LW_VALDAZO", "SMERP", "JYERP_LW_VALDAZO_MTC", "JYERP_PD_VALDAZO", "JYERP_RL_VALDAZO", "JYERP_WG_VALDAZO", "JYERP_YD_VALDAZO", "JYERP_YK_VALDAZO", "JYERP_YX_VALDAZO", "JYERP_LTV_VALDAZO", "WGPPDC", "JYERP_PD_VALDAZO_BOOM", "JYERP_QG_VALDAZO_BOOM", "VALDAZO_EN_RUSSIAN" };
    /// <summary>
    ///获取匹配的组件
    /// </summary>
    /// <param name="Ser">序列号列表</param>
    /// <param name="Editionname">组件名称</param>
    /// <returns>Ture</returns>
    public static bool GetEditionnamebool(string Ser, string Editionname)
    {
        #region
        // Starts false, so any serial not listed, including null, yields false.
        bool bl = false;
        // A switch on a string compares ordinally and case-sensitively. A null Ser matches no
        // label, so the result stays false. Case labels must be distinct, so a serial belongs to
        // at most one group.
        switch (Ser)
        {           
            case "F9E5228C9D6BF2CE29DCE165C7A3C24A":
            case "0FC44C1CC0C9F02E573C3347C822FD2E":
            case "CD24CAD86745858760900B8DA64CE370A":
            case "BC802D59E0CD88B8376D90FB19A0CF02":
            case "2E60A5E321769FA02B70B972B7761DE9":
            case "8EF7ED5C385EFBE06555F05F9AD0199A":
            case "0C328FFFE8A1C4D9D6164207BC604FE6":
            case "E3B31D1F2E4695CB41E56579B249334F":
            case "8B7C7F81CF477E16A65681F0996527B8":
            case "F847AA2C3C08F50EA896F91A8070523F":
            case "C0E6007AD45428DEFE81F4AA32959ED8":
            case "4B685515D72F6E53DB7BC476DEB987E3":
            case "57B59CE7244F4BB197C7B9ACDD3E67EB":
            case "B409F8FD56760D7BF68509C4B0B56C66":
            case "F6EBBC4D215E08A643FDC584FCAEAF20":
            case "E018C7DDDF063F14953540C540477419":
            case "5A47D3F0DEF4EF906797B2130E888457":
            case "A851F64702759BE38AFC6C44A0A8750F":
            case "FE53A5754A3C52548E57CE56778737E9":                   
                #region
                // Example: a serial from this group with "HH500" returns true, but with "JYERP" it
                // returns false, because only the HH array is checked here.
                if (Enumerable.Contains(HH, Editionname))
                    bl = true;
                break;
            #endregion
            // The second group of serials, which is paired with the CGM array.
            case "EE0DEC374BFE3AE137BE7964A08113F3":
            case "756A43831FE7BE1E291A1B99361267E5":
            case "6D9D9F42DCAFFDCD51B4174047B3C03F":
            case "BBA9000844D3D8861AC1FD72D93010D8":
            case "67465F6E66B6266381D69BD656781F09":
            case "5D20DFEFF2C2DCE8AD04445191AE6A87":
            case "456B8EB1F8C059AD3E7E309E7A48330E":
            case "CFE5D4A4AF8B0F8EEF04852B3607DE62":
            case "36033E050F8631CB48A6BEECFF9B9479":
            case "CB4CCE3180F4CF262CD5EB35F464296E":
            case "E7586692358C79D8B10A464997708279":
            case "903897C22272F2979211ECCAE398E7B5":
            case "C95C28185814EE2FA470B9DC4869C228":
            case "05E945DD73E0D36FC26A536FC8C97E6B":
            case "B6B0653A35E9E9E6ED5034BCE5855C3C":
            case "1A1464C6B2FA091E278B23F50A537F84":
            case "F43CF2B143B979B45EC9BC14C209AB05":
            case "0B458B7AF5E0546331DA0D4F196403A6":
            case "EEA2C7AB9C71F55DACAD8BF8690D8F7E":
                #region
                // Only the CGM array is consulted, so a name that appears only in HH or ERP is
                // rejected for these serials.
                if (Enumerable.Contains(CGM, Editionname))
                    bl = true;
                break;
            #endregion
            // The third group of serials, which is paired with the ERP array.
            case "A03ED8B05D7587EF84C2A6FE72A54C7C":
            case "763517CC66D06A3202EC75BC2C384805":
            case "D2C121A46B96780511E77DFFC6405784":
            case "12A5496DC65DE0D491ADCE94F494C8E8":
            case "E7C2FD3DB6929255FD455BDD7BC475A1":
            case "E8FE8136F59D1D84F472A2ADC029DE42":
            case "5A837F76BB6BD530E5B6AD7F119332C3":
            case "8227825D3426E08BCFF46CC14A397747":
            case "F17D5A2EED4C9723F485220C304AAEB9":
            case "DDF3E1A696A0E4A0B8310F49D70A9ED6":
            case "CC0C791DECE918C181DC0DC86A6E3FC3":
            case "AC21E30D33A40ABDD00741897421C83F":
            case "7E8E50F5E1C999A988B5C5B76BC78850":
            case "149D3B8AA2E09D063FB2FB873AC9D9FA":
            case "00FFD51EBEEE1A52255096A49ABF5CDD":
            case "98D7018DD12994A69D806498D95D997D":
            case "C00C4550002803CE0D130A7A463F822C":
            case "437348DDF9827149443236459C96C665":
            case "CFBFB668DBE198026664C1A027E9E5FD":
                #region
                // A null Editionname matches nothing, since no array holds a null entry.
                if (Enumerable.Contains(ERP, Editionname))
                    bl = true;
                break;
                #endregion
        }
        // True only when Ser fell into a case group and that group's array contained Editionname.
        return bl;
        #endregion
    }
}
}

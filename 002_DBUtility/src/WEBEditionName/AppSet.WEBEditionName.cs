// Stand-in for a table of hidden strings and numbers of this folder: its data is not in the first commit,
// so each entry returns its key unchanged (the key's digits as text for a string, the key for a number).
// It decodes nothing.
namespace DBUtility.WEBEditionName
{
    internal static partial class AppSet
    {
        internal const string FormatA102729 = "102729";
        internal const string FormatA102732 = "102732";
        internal const string FormatA1702169 = "1702169";
        internal const string FormatA1702473 = "1702473";
        internal const string FormatA1718338 = "1718338";
        internal const string FormatA1718399 = "1718399";
        internal const string FormatA1748315 = "1748315";
        internal const string FormatA1748358 = "1748358";
        internal const string FormatA1748407 = "1748407";
        internal const string FormatA1748456 = "1748456";
        internal const string FormatA1761394 = "1761394";
        internal const string FormatA1761407 = "1761407";
        internal const string FormatA227386 = "227386";
        internal const string FormatA227405 = "227405";
        internal const string FormatA227424 = "227424";
        internal const string FormatA229346 = "229346";
        internal const string FormatA229365 = "229365";
        internal const string FormatA229384 = "229384";
        internal const string FormatA3567833 = "3567833";
        internal const string FormatA3567860 = "3567860";
        internal const string FormatA3567887 = "3567887";
        internal const string FormatA3567904 = "3567904";
        internal const string FormatA3567921 = "3567921";
        internal const string FormatA3567940 = "3567940";
        internal const string FormatA46032 = "46032";
        internal const string FormatA46100 = "46100";
        internal const string FormatA46154 = "46154";
        internal const string FormatA46342 = "46342";
        internal const string FormatA51021 = "51021";
        internal const string FormatA5210901 = "5210901";
        internal const string FormatA5215033 = "5215033";
        internal const string FormatA5215229 = "5215229";
        internal const string FormatA5218711 = "5218711";
        internal const string FormatA5222095 = "5222095";
        internal const string FormatA5222146 = "5222146";
        internal const string FormatA5222712 = "5222712";
        internal const string FormatA5227748 = "5227748";
        internal const string FormatA5230380 = "5230380";
        internal const string FormatA5233582 = "5233582";
        internal const string FormatA5234026 = "5234026";
        internal const int Num1 = 1;
        internal const int Num12 = 12;
    }

    /// <summary>Ordinal numbers read as ints (零 = 0, 一 = 1, ...).</summary>
    internal enum EnumState
    {
        零 = 0, 一 = 1, 二 = 2, 三 = 3, 四 = 4, 五 = 5, 六 = 6
    }

    internal static class EnumStateExtensions
    {
        internal static int ToInt(this EnumState value) { return (int)value; }
    }
}

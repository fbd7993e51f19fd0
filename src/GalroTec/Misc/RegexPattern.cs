/*
 * Builds path-checking regex strings by nesting one name pattern into relative and drive-letter
 * absolute directory patterns.
 */
using System.Text.RegularExpressions;

namespace GalroTec.Misc
{
    public class RegexPattern
    {
        #region Regex
        private static readonly string _usableAlphaBeta0 = @"\w\d\`\~\!\@\#\$\%\^\&\(\)\-_\=\+\,\.\;\'";
        private static readonly string _usableAlphaBeta1 = string.Format("{0} ", _usableAlphaBeta0);
        /// <summary>
        /// One allowed character, optionally followed by a run that may hold spaces but ends on a
        /// non-space character: "a b" matches, while " a" and "a " do not.
        /// </summary>
        public static readonly string _basicName = string.Format(@"([{0}]([{1}]*[{2}])?)", _usableAlphaBeta0, _usableAlphaBeta1, _usableAlphaBeta0);

        public static readonly string BasicName = string.Format(@"^{0}$", _basicName);
        public static readonly string DriveName = @"^[\w]:$";
        /// <summary>
        /// The leading name is optional, so an empty string also matches.
        /// </summary>
        public static readonly string RalativeDir = string.Format(@"^{0}?(\\{1})*$", _basicName, _basicName);
        public static readonly string AbsoluteDir = string.Format(@"^[\w]:(\\{0})?$", RalativeDir.Substring(1, RalativeDir.Length-2)); // remove ^$ tags in the RalativeDir
        #endregion

        #region test
        public void TestRegex()
        {
            Regex regex = new Regex(AbsoluteDir);
            MatchCollection mc = regex.Matches(@"D:\D\MELNORA Coding Knowledge Base\Regular Expression\RegexDesignerSrc2");
        }
        #endregion test
    }
}

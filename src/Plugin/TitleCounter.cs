/*
 * Produces hierarchical outline numbers for report headings. Starting a higher level resets the
 * counters below it: "1) A", "1.1) B", "1.1.1) C", then a new title gives "2) D" and the next
 * subtitle "2.1) E".
 */
namespace TFlex.Gears.Plugin
{
    internal class TitleCounter
    {
        private int _titles;
        private int _subtitles;
        private int _subsubtitles;

        /// <summary>
        /// Bumps the title counter before formatting, so the first title is numbered 1.
        /// </summary>
        internal string FormatTitle(string text)
        {
            _subtitles = 0;
            _subsubtitles = 0;
            var format = "{0}) {1}";
            return string.Format(format, ++_titles, text);
        }

        internal string FormatSubTitle(string text)
        {
            _subsubtitles = 0;
            var format = "{0}.{1}) {2}";
            return string.Format(format, _titles, ++_subtitles, text);
        }

        internal string FormatSubSubTitle(string text)
        {
            var format = "{0}.{1}.{2}) {3}";
            return string.Format(format, _titles, _subtitles, ++_subsubtitles, text);
        }
    }
}

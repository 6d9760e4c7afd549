/*
 * Checks the trimmed text of a text box in one of three ways: a whole number within
 * NnsMinValue..NnsMaxValue, a date in one of three layouts, or nothing at all when NnsText is set.
 * When a date passes, the box text is rewritten in the slashed, zero-padded layout, so later reads
 * see one form only.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace NnsTextBox
{
    // 入力チェック付きテキストボックス
    public class NnsTextBox : TextBox
    {
        public long NnsMinValue;
        public long NnsMaxValue = long.MaxValue;
        public string NnsMsg = "";
        public bool NnsDate;        // 日付項目（yyyy/MM/dd）
        public bool NnsText;        // 文字項目（チェックなし）

        /// <summary>
        /// TryParseExact tries these layouts in turn. A month or day without a leading zero passes
        /// only in the slashed form, and the compact form needs all eight digits.
        /// </summary>
        private static readonly string[] mstrDateFormat = { "yyyy/MM/dd", "yyyyMMdd", "yyyy/M/d" };

        // 入力チェック：範囲内の数値、または正しい日付なら true（日付は yyyy/MM/dd に整える）
        public bool NnsCheck()
        {
            // The text is trimmed for the checks only. For number and text items, the box keeps
            // any spaces the user typed.
            string strText = Text.Trim();
            if (NnsText)
            {
                return true;
            }
            if (NnsDate)
            {
                DateTime dtm;
                if (!DateTime.TryParseExact(strText, mstrDateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out dtm))
                {
                    return false;
                }
                Text = dtm.ToString("yyyy/MM/dd");
                return true;
            }
            long lngValue;
            // NumberStyles.None rejects signs, spaces and group separators, so a negative value
            // never passes even when NnsMinValue is below zero. A value too large for long also
            // returns false.
            if (!long.TryParse(strText, NumberStyles.None, CultureInfo.InvariantCulture, out lngValue))
            {
                return false;
            }
            return lngValue >= NnsMinValue && lngValue <= NnsMaxValue;
        }
    }
}

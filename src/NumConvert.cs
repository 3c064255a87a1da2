/*
 * Spells out a whole number, or a formatted decimal split at a separator, as text built from
 * lookup tables filled in the constructor. ConvertToWords splits the value and sends each part to
 * NumToWord, which picks a ConvertN method by digit count. Each ConvertN takes the leading one or
 * two digits, adds a suffix, and passes the remaining digits to a lower method. After the last
 * three digits, each further suffix covers two digits. Every ConvertN first falls back to the next
 * lower method when the number is too small for it, so remainders with leading zeros still
 * convert.
 */
namespace SelvaZa {
    using System;

    public class NumConvert {
        /// <summary>
        /// Nine entries, read as SArray[d - 1] for a digit d from 1 to 9. ConvertX and every single
        /// leading digit from hundreds upward end here.
        /// </summary>
        private string[] SArray;
        /// <summary>
        /// Eleven entries, read as DArray[num - 10] for 10..20 in Convert0, so 13 reads DArray[3].
        /// </summary>
        private string[] DArray;
        /// <summary>
        /// Eight entries, read as TensArray[t - 2] for a tens digit t from 2 to 9 in Convert1.
        /// </summary>
        private string[] TensArray;
        private string[] BigArray;

        /// <summary>
        /// The table lengths fix the index ranges noted on each field. An index outside them
        /// throws, and NumToWord catches any exception raised below it.
        /// </summary>
        public NumConvert() {
            this.SArray = new string[] { cc.cya(-1197341738), cc.cya(-1197341716), cc.cya(-1197341726), cc.cya(-1197341706), cc.cya(-1197341939), cc.cya(-1197341952), cc.cya(-1197341930), cc.cya(-1197341910), cc.cya(-1197341890) };
            this.DArray = new string[] { cc.cya(-1197341899), cc.cya(-1197341877), cc.cya(-1197341860), cc.cya(-1197341871), cc.cya(-1197341856), cc.cya(-1197341837), cc.cya(-1197342075), cc.cya(-1197342057), cc.cya(-1197342041), cc.cya(-1197342026), cc.cya(-1197342007) };
            this.TensArray = new string[] { cc.cya(-1197342007), cc.cya(-1197341990), cc.cya(-1197341969), cc.cya(-1197341981), cc.cya(-1197341961), cc.cya(-1197342197), cc.cya(-1197342179), cc.cya(-1197342162) };
            this.BigArray = new string[] { cc.cya(-1197342173), cc.cya(-1197342155), cc.cya(-1197342140), cc.cya(-1197342118), cc.cya(-1197342098), cc.cya(-1197342112) };
        }

        /// <summary>
        /// Covers 0..20. Below 10 it defers to ConvertX, which yields empty for 0. Values 10..20
        /// are read whole from DArray, so 20 never reaches TensArray. Anything above 20 gives
        /// empty, but Convert1 only sends values below 21 here.
        /// </summary>
        private string Convert0(long num) {
            if (num < 10L) {
                return this.ConvertX(num);
            }
            if ((num >= 10L) && (num <= 20L)) {
                return this.DArray[num - 10L];
            }
            return string.Empty;
        }

        /// <summary>
        /// Past the guard this reads only the first two characters, so it expects 21..99. For
        /// example, 47 gives TensArray[2] + separator + SArray[6]. A units digit of 0, as in 40,
        /// leaves the second part empty.
        /// </summary>
        private string Convert1(long num) {
            if (num < 21L) {
                return this.Convert0(num);
            }
            string digits = num.ToString();
            long digit = Convert.ToInt64(digits.Substring(0, 1));
            digit -= 2L;
            string tens = this.TensArray[digit];
            digit = Convert.ToInt64(digits.Substring(1, 1));
            string units;
            if (digit > 0L) {
                units = this.SArray[digit - 1L];
            }
            else {
                units = string.Empty;
            }
            return (tens + cc.cya(-1197342093) + units);
        }

        /// <summary>
        /// Handles three digits: the leading digit picks an SArray entry plus a suffix, and the
        /// last two digits go to Convert1. For 305 the remainder "05" parses to 5, which Convert1
        /// passes down to ConvertX. For 300 it parses to 0 and the remainder part comes out empty.
        /// </summary>
        private string Convert2(long num) {
            if (num < 100L) {
                return this.Convert1(num);
            }
            string digits = num.ToString();
            long index = Convert.ToInt64(digits.Substring(0, 1));
            index -= 1L;
            string head = this.SArray[index] + cc.cya(-1197342325);
            string rest = digits.Substring(1, 2);
            long restNum = Convert.ToInt64(rest);
            rest = this.Convert1(restNum);
            return (head + cc.cya(-1197342093) + rest);
        }

        /// <summary>
        /// Handles four digits: one leading digit with a suffix, then the last three through
        /// Convert2 unless they are all zero. For 2050 the head comes from SArray[1`]`, and the
        /// remainder "050" parses to 50, which Convert2 forwards to Convert1 with an empty units
        /// part.
        /// </summary>
        private string Convert3(long num) {
            if (num < 1000L) {
                return this.Convert2(num);
            }
            string digits = num.ToString();
            long index = Convert.ToInt64(digits.Substring(0, 1));
            index -= 1L;
            string head = this.SArray[index] + cc.cya(-1197342310);
            string rest = digits.Substring(1, 3);
            long restNum = Convert.ToInt64(rest);
            if (restNum > 0L) {
                rest = this.Convert2(restNum);
            }
            else {
                rest = string.Empty;
            }
            return (head + cc.cya(-1197342093) + rest);
        }

        /// <summary>
        /// Handles five digits: the first two are named together by Convert1 and take the same
        /// suffix as Convert3, so 45000 reads as 45 plus that suffix. For 12005 the remainder "005"
        /// parses to 5 and falls through Convert2 down to ConvertX.
        /// </summary>
        private string Convert4(long num) {
            if (num < 10000L) {
                return this.Convert3(num);
            }
            string digits = num.ToString();
            long lead = Convert.ToInt64(digits.Substring(0, 2));
            string head = this.Convert1(lead) + cc.cya(-1197342310);
            string rest = digits.Substring(2, 3);
            long restNum = Convert.ToInt64(rest);
            if (restNum > 0L) {
                rest = this.Convert2(restNum);
            }
            else {
                rest = string.Empty;
            }
            return (head + cc.cya(-1197342093) + rest);
        }

        /// <summary>
        /// Handles six digits: one leading digit with a new suffix, then the lower five through
        /// Convert4. Convert4 itself falls back when the remainder is small, so for 100250 the
        /// remainder 250 ends up in Convert2.
        /// </summary>
        private string Convert5(long num) {
            if (num < 100000L) {
                return this.Convert4(num);
            }
            string digits = num.ToString();
            long lead = Convert.ToInt64(digits.Substring(0, 1));
            string head = this.Convert1(lead) + cc.cya(-1197342294);
            string rest = digits.Substring(1, 5);
            long restNum = Convert.ToInt64(rest);
            if (restNum > 0L) {
                rest = this.Convert4(restNum);
            }
            else {
                rest = string.Empty;
            }
            return (head + cc.cya(-1197342093) + rest);
        }

        /// <summary>
        /// Handles seven digits: the two leading digits share Convert5's suffix, and the remaining
        /// five digits follow the same Convert4 path.
        /// </summary>
        private string Convert6(long num) {
            if (num < 1000000L) {
                return this.Convert5(num);
            }
            string digits = num.ToString();
            long lead = Convert.ToInt64(digits.Substring(0, 2));
            string head = this.Convert1(lead) + cc.cya(-1197342294);
            string rest = digits.Substring(2, 5);
            long restNum = Convert.ToInt64(rest);
            if (restNum > 0L) {
                rest = this.Convert4(restNum);
            }
            else {
                rest = string.Empty;
            }
            return (head + cc.cya(-1197342093) + rest);
        }

        /// <summary>
        /// Handles eight digits: one leading digit with a further suffix, and the remaining seven
        /// digits through Convert6.
        /// </summary>
        private string Convert7(long num) {
            if (num < 10000000L) {
                return this.Convert6(num);
            }
            string digits = num.ToString();
            long lead = Convert.ToInt64(digits.Substring(0, 1));
            string head = this.Convert1(lead) + cc.cya(-1197342303);
            string rest = digits.Substring(1, 7);
            long restNum = Convert.ToInt64(rest);
            if (restNum > 0L) {
                rest = this.Convert6(restNum);
            }
            else {
                rest = string.Empty;
            }
            return (head + cc.cya(-1197342093) + rest);
        }

        /// <summary>
        /// Handles nine digits: the two leading digits take Convert7's suffix, and the remaining
        /// seven digits go through Convert6.
        /// </summary>
        private string Convert8(long num) {
            if (num < 100000000L) {
                return this.Convert7(num);
            }
            string digits = num.ToString();
            long lead = Convert.ToInt64(digits.Substring(0, 2));
            string head = this.Convert1(lead) + cc.cya(-1197342303);
            string rest = digits.Substring(2, 7);
            long restNum = Convert.ToInt64(rest);
            if (restNum > 0L) {
                rest = this.Convert6(restNum);
            }
            else {
                rest = string.Empty;
            }
            return (head + cc.cya(-1197342093) + rest);
        }

        /// <summary>
        /// Handles ten digits, the widest range NumToWord accepts: one leading digit with a last
        /// suffix, and the other nine digits through Convert8.
        /// </summary>
        private string Convert9(long num) {
            if (num < 1000000000L) {
                return this.Convert8(num);
            }
            string digits = num.ToString();
            long lead = Convert.ToInt64(digits.Substring(0, 1));
            string head = this.Convert1(lead) + cc.cya(-1197342286);
            string rest = digits.Substring(1, 9);
            long restNum = Convert.ToInt64(rest);
            if (restNum > 0L) {
                rest = this.Convert8(restNum);
            }
            else {
                rest = string.Empty;
            }
            return (head + cc.cya(-1197342093) + rest);
        }

        /// <summary>
        /// Only 1..9 map to a table entry. Zero and any other value give an empty string, which is
        /// why a zero remainder adds nothing.
        /// </summary>
        private string ConvertX(long num) {
            if ((num >= 1L) && (num <= 9L)) {
                return this.SArray[num - 1L];
            }
            return string.Empty;
        }

        /// <summary>
        /// Formats the value with a fixed format string and looks for a separator in the result. If
        /// one is found, the parts before and after it are parsed separately as whole numbers, so
        /// the fraction is spelled as one integer rather than digit by digit.
        /// </summary>
        public string ConvertToWords(double val) {
            string text = val.ToString(cc.cya(-1197342438));
            int point = text.IndexOf(cc.cya(-1197451714));
            if (point != -1) {
                string whole = text.Substring(0, point);
                // Takes everything after the separator. A fraction text of "05" parses to 5.
                string fraction = text.Substring(point + 1, (text.Length - point) - 1);
                whole = this.NumToWord(Convert.ToInt64(whole));
                fraction = this.NumToWord(Convert.ToInt64(fraction));
                // A zero fraction converts to empty, so the value falls through to the whole-only
                // ending below. An empty whole part is returned unchanged.
                if (fraction.Trim() != string.Empty) {
                    return (whole + cc.cya(-1197458387) + fraction + cc.cya(-1197342425));
                }
                if (whole.Trim() != string.Empty) {
                    return (whole + cc.cya(-1197342411));
                }
                return whole;
            }
            // When the formatted text has no separator, the whole text is parsed as one integer.
            string words = this.NumToWord(Convert.ToInt64(text));
            if (words.Trim() != string.Empty) {
                return (words + cc.cya(-1197342411));
            }
            return words;
        }

        /// <summary>
        /// Dispatches on magnitude to the ConvertN for that digit count. Negative values and values
        /// of eleven or more digits fall through to an empty string. Any exception in the chain is
        /// logged with its message and stack trace, reported through BraviTia.Msg.Error, and turned
        /// into an empty result, so callers see empty for both zero and failure.
        /// </summary>
        private string NumToWord(long num) {
            try {
                if ((num >= 0L) && (num <= 9L)) {
                    return this.ConvertX(num);
                }
                if ((num >= 10L) && (num <= 20L)) {
                    return this.Convert0(num);
                }
                if ((num >= 21L) && (num <= 99L)) {
                    return this.Convert1(num);
                }
                if ((num >= 100L) && (num <= 999L)) {
                    return this.Convert2(num);
                }
                if ((num >= 1000L) && (num <= 9999L)) {
                    return this.Convert3(num);
                }
                if ((num >= 10000L) && (num <= 99999L)) {
                    return this.Convert4(num);
                }
                if ((num >= 100000L) && (num <= 999999L)) {
                    return this.Convert5(num);
                }
                if ((num >= 1000000L) && (num <= 9999999L)) {
                    return this.Convert6(num);
                }
                if ((num >= 10000000L) && (num <= 99999999L)) {
                    return this.Convert7(num);
                }
                if ((num >= 100000000L) && (num <= 999999999L)) {
                    return this.Convert8(num);
                }
                if ((num >= 1000000000L) && (num <= 9999999999L)) {
                    return this.Convert9(num);
                }
                return string.Empty;
            }
            catch (Exception exception) {
                Program.LogError(cc.cya(-1197458261), cc.cya(-1197458248) + exception.Message + cc.cya(-1197458227) + exception.StackTrace);
                BraviTia.Msg.Error(cc.cya(-1197342267));
                return string.Empty;
            }
        }
    }
}

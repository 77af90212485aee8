/*
 * Splits the input on '/' and maps each part through a local database via DataAccessCe, trying
 * three stages in order. First comes a whole-part lookup (GetKnownName), then repeated substring
 * matches (FindPattern), then a character-by-character mapping (GetLatinChar) with join rules from
 * IsJoinable. A part that one stage maps completely is appended to Name; a part that no stage maps
 * completely adds nothing. Every query and literal comes from StringTable offsets, and each lookup
 * opens its own DataAccessCe. The last stage therefore runs at least one query per character.
 */
namespace JalbevikTicketParsing
{
    using System;
    using System.Data;
    using Jalbevik.Library;

    internal class TextNormalizer
    {
        public TextNormalizer()
        {
        }

        static public string Normalize(string text)
        {
            var Name = string.Empty;
            var RowName = string.Empty;
            var pattern = string.Empty;
            string latinPart, charName, latinChar;
            bool canJoin;
            string previousChar, nextChar;
            // wasJoin is reset for each part, so one part's last letter does not decide the next
            // part's joins.
            var wasJoin = false;

            text = text.Replace(
                StringTable.GetString(1019), StringTable.GetString(1022));


            bool isCorrectPatteren;

            string afterNextChar;
            // The DataTable only holds the parts. Column 1025 gets each part's 1-based position
            // and column 979 its text, and the loop below reads back only the text.
            var dtParts = new DataTable();

            dtParts.Columns.Add(new DataColumn(StringTable.GetString(1025),
                                                System.Type.GetType(StringTable.GetString(1030))));
            dtParts.Columns.Add(new DataColumn(StringTable.GetString(979)));
            // Split keeps empty parts, so "a//b" yields three parts with an empty one in the
            // middle.
            var parts = text.Split('/');
            for (int i = 0; i < parts.Length; i++)
            {
                var dr = dtParts.NewRow();
                dr[StringTable.GetString(1025)] = i + 1;
                dr[StringTable.GetString(979)] = parts[i];
                dtParts.Rows.Add(dr);
            }

            for (int i = 0; i < dtParts.Rows.Count; i++)
            {
                isCorrectPatteren = false;
                var remaining = string.Empty;
                var result = string.Empty;
                previousChar = string.Empty;
                nextChar = string.Empty;
                wasJoin = false;

                text = dtParts.Rows[i][StringTable.GetString(979)].ToString();
                text = text.Replace(StringTable.GetString(1019), "");

                text = NormalizeCharacters(text);

                // A whole-part match gets the separator 1019 in front of it except on the first
                // part. The other two stages always put 1019 in front.
                RowName = GetKnownName(text);
                if (!string.IsNullOrEmpty(RowName))
                {
                    Name += (i == 0 ? "" : StringTable.GetString(1019)) + RowName;
                }
                else
                {
                    var ExistCharCount = 0;
                    var charCount = 0;
                    remaining = text;
                    // Each round asks FindPattern for one match in what is left, and a miss
                    // empties remaining to end the loop. A miss leaves charCount one ahead of
                    // ExistCharCount, so two hits then a miss gives 2 against 3 and the part fails
                    // this stage.
                    while (!string.IsNullOrEmpty(remaining))
                    {
                        pattern = string.Empty;
                        latinPart = string.Empty;

                        isCorrectPatteren = FindPattern(remaining, out pattern, out latinPart);
                        charCount += 1;
                        if (isCorrectPatteren)
                        {
                            ExistCharCount += 1;
                            // Only the matched occurrence is removed; "abab" with pattern "ab"
                            // takes two rounds.
                            remaining = remaining.Remove(remaining.IndexOf(pattern, StringComparison.Ordinal), pattern.Length);
                            // Both branches of the conditional yield 1019, so every matched
                            // pattern is followed by 1019 whatever remains.
                            result = result + latinPart + (remaining.StartsWith(StringTable.GetString(1019)) ? StringTable.GetString(1019) : StringTable.GetString(1019));
                        }
                        else
                        {
                            remaining = string.Empty;
                        }
                    }
                    // An empty part reaches here with both counters at 0. It counts as matched,
                    // appends 1019 followed by an empty name, and skips the per-character stage.
                    if (ExistCharCount == charCount)
                    {
                        RowName = result;
                        Name += StringTable.GetString(1019) + RowName;
                        isCorrectPatteren = true;
                    }
                    else
                    {
                        result = string.Empty;
                    }

                    // Mixed String
                    if (!isCorrectPatteren)
                    {
                        // Before per-character mapping, each character with code 1608 becomes
                        // string 1055 when followed by code 1575 or 1740, and 1058 otherwise. A
                        // leading code 1740 becomes 1061. These edits change text, which the loop
                        // below also reads for afterNextChar and the length check.
                        for (int j = 0; j < text.Length; j++)
                        {
                            if (text[j] == 1608)
                            {
                                if (j < (text.Length - 1) &&
                                    (text[j + 1] == 1575 || text[j + 1] == 1740))
                                    text = ReplaceAt(text, j, 1, StringTable.GetString(1055));
                                else
                                    text = ReplaceAt(text, j, 1, StringTable.GetString(1058));
                            }
                        }
                        if (text[0] == 1740)
                        {
                            text = ReplaceAt(text, 0, 1, StringTable.GetString(1061));
                        }

                        remaining = text;
                        ExistCharCount = 0;
                        charCount = 0;
                        // Each round maps the first remaining character. A character with no
                        // mapping empties remaining, which leaves the counters unequal, so the
                        // whole part is dropped rather than partly kept.
                        while (!string.IsNullOrEmpty(remaining))
                        {
                            charName = remaining.Substring(0, 1);
                            latinChar = string.Empty;

                            GetLatinChar(charName, out latinChar, out canJoin);
                            charCount += 1;
                            // charCount is the 1-based position of the current character, so index
                            // charCount + 1 is two places past it. At the first character
                            // (charCount 1), afterNextChar is text[2]. This reads text, not
                            // remaining.
                            afterNextChar = text.Length > (charCount + 1) ?
                                text.Substring(charCount + 1, 1) : string.Empty;

                            if (!string.IsNullOrEmpty(latinChar))
                            {
                                ExistCharCount += 1;
                                remaining = remaining.Length > 1 ? remaining.Substring(1) : string.Empty;
                                nextChar = remaining.Length > 0 ? remaining.Substring(0, 1) : string.Empty;

                                result += latinChar;

                                // Three join cases follow. The first keeps joining silently when
                                // the last step joined, both neighbours join, and the current
                                // character is not second-to-last in text. The second joins
                                // silently when the next character joins and both previousChar and
                                // afterNextChar equal 1064 or 1067. Otherwise, if this character
                                // and the next both join, 1070 is appended and wasJoin cleared.
                                // The first case needs wasJoin already true, so a silent run can
                                // only begin through the second.
                                if (wasJoin && !string.IsNullOrEmpty(previousChar) && !string.IsNullOrEmpty(nextChar.Trim()) && canJoin && IsJoinable(nextChar) && IsJoinable(previousChar) && (charCount + 1) != text.Length)
                                {
                                    wasJoin = true;
                                }
                                else if (canJoin && IsJoinable(nextChar) && (previousChar == StringTable.GetString(1064) || previousChar == StringTable.GetString(1067)) && (afterNextChar == StringTable.GetString(1064) || afterNextChar == StringTable.GetString(1067)))
                                {
                                    wasJoin = true;
                                }
                                else if (canJoin && IsJoinable(nextChar))
                                {
                                    result += StringTable.GetString(1070);
                                    wasJoin = false;
                                }

                                // Only mapped characters become previousChar, since an unmapped
                                // one ends the loop.
                                previousChar = charName;
                            }
                            else
                            {
                                remaining = string.Empty;
                            }
                        }

                        if (ExistCharCount == charCount)
                        {
                            RowName = result;
                            Name += StringTable.GetString(1019) + RowName;
                        }
                        // result is cleared whether or not the part matched, so nothing carries
                        // over to the next part.
                        result = string.Empty;
                    }
                }

            }

            // The replacements run in order: 1073 becomes 1080, then 1085 becomes 1019, so the
            // second replacement sees the output of the first. The string is then trimmed and
            // upper-cased with the current culture.
            Name = Name.Replace(StringTable.GetString(1073), StringTable.GetString(1080)).Replace(StringTable.GetString(1085), StringTable.GetString(1019)).Trim().ToUpper();

            return Name;
        }

        /// <summary>
        /// Null or empty input returns false without a query. Otherwise a returned row's first
        /// column must be a bool.
        /// </summary>
        static private bool IsJoinable(string character)
        {
            if (string.IsNullOrEmpty(character))
            {
                return false;
            }
            // Single quotes are doubled before the character is placed between query text 1090 and
            // 481.
            using (var dataAccess = new DataAccessCe(StringTable.GetString(1090) + character.Replace("'", "''") + StringTable.GetString(481), CommandType.Text, false))
            {
                // A character with no row in the table does not join.
                return dataAccess.RowCount > 0 && (bool)dataAccess.Table.Rows[0][0];
            }
        }

        /// <summary>
        /// With no matching row, charName stays empty and canJoin stays false. Normalize reads an
        /// empty charName as an unmapped character and ends its per-character stage. A non-null row
        /// value that is not a bool makes the cast throw.
        /// </summary>
        static private void GetLatinChar(string character, out string charName, out bool canJoin)
        {
            charName = string.Empty;
            canJoin = false;
            using (var dataAccess = new DataAccessCe(StringTable.GetString(1203) + character.Replace("'", "''") + StringTable.GetString(481), CommandType.Text, false))
            {
                if (dataAccess.RowCount > 0)
                {
                    charName = dataAccess.Table.Rows[0][StringTable.GetString(1353)].ToString();
                    canJoin = (bool)dataAccess.Table.Rows[0][StringTable.GetString(1386)];
                }
            }
        }

        /// <summary>
        /// Joins the prefix before start, the replacement and the suffix after end, where end is
        /// the last replaced index. For example, ReplaceAt("abcd", 1, 1, "XY") gives prefix "a" and
        /// suffix "cd", which is "aXYcd".
        /// </summary>
        static private string ReplaceAt(string text, int start, int length, string replacement)
        {
            int end = start + length - 1;
            return (start > 0 ? text.Substring(0, start) : string.Empty) + replacement + (end < (text.Length - 1) ? text.Substring(end + 1) : string.Empty);
        }

        static private bool FindPattern(string text, out string pattern, out string latin)
        {
            var found = false;
            pattern = string.Empty;
            latin = string.Empty;

            var query = StringTable.GetString(1401);
            // Unlike the other lookups, the text goes in as the parameter named by 1585 instead of
            // being spliced into the query.
            using (var dataAccess = new DataAccessCe(query, StringTable.GetString(1585), text, CommandType.Text, false))
            {
                if (dataAccess.RowCount > 0)
                {
                    found = true;
                    // The last returned row is used, so the query's row order decides which
                    // pattern wins when several match.
                    pattern = dataAccess.Table.Rows[dataAccess.RowCount - 1][StringTable.GetString(1590)].ToString();
                    latin = dataAccess.Table.Rows[dataAccess.RowCount - 1][StringTable.GetString(1613)].ToString();
                }
            }
            return found;
        }

        /// <summary>
        /// Returns the first column of the first row, or empty when there is no row. Normalize
        /// treats an empty result as no match, so a name that maps to empty text falls through to
        /// the later stages.
        /// </summary>
        static private string GetKnownName(string text)
        {
            using (var dataAccess = new DataAccessCe(StringTable.GetString(1636) + text.Replace("'", "''") + StringTable.GetString(481), CommandType.Text, false))
            {
                if (dataAccess.RowCount > 0)
                {
                    return dataAccess.Table.Rows[0][0].ToString();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Replaces Arabic yeh and kaf with their Persian forms. Both the Extended Arabic-Indic
        /// digits ۰ to ۹ and the Arabic-Indic digits ٠ to ٩ become ASCII digits. Each is a
        /// single-character swap, so the string length is unchanged.
        /// </summary>
        static private string NormalizeCharacters(string text)
        {
            text = text.Replace('ي', 'ی');
            text = text.Replace('ك', 'ک');

            text = text.Replace('۰', '0');
            text = text.Replace('۱', '1');
            text = text.Replace('۲', '2');
            text = text.Replace('۳', '3');
            text = text.Replace('۴', '4');
            text = text.Replace('۵', '5');
            text = text.Replace('۶', '6');
            text = text.Replace('۷', '7');
            text = text.Replace('۸', '8');
            text = text.Replace('۹', '9');

            text = text.Replace('٠', '0');
            text = text.Replace('١', '1');
            text = text.Replace('٢', '2');
            text = text.Replace('٣', '3');
            text = text.Replace('٤', '4');
            text = text.Replace('٥', '5');
            text = text.Replace('٦', '6');
            text = text.Replace('٧', '7');
            text = text.Replace('٨', '8');
            text = text.Replace('٩', '9');

            return text;
        }
    }
}

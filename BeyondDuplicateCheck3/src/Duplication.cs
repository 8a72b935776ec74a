/*
 * Turns free text into lists of LIKE-style search patterns, using three word lists that are set up
 * beforehand. The RawIgnoredList, RawShortHandList and RawAliasList setters parse
 * semicolon-separated text into static collections, and every caller and thread shares these
 * collections. They must be assigned before GetCombinations runs, because GetCombinations reads
 * all three. GetCombinations uppercases the text, joins runs of single letters, strips punctuation
 * and merges ampersand-joined words. It then builds patterns from one word, two words, or the
 * first three words, and records the single-word case in a per-thread flag. Dot, Space and
 * isNumeric are helpers for that work, and AddPermutations expands a list of arrays through the
 * Combinatorial.Permutations enumerator.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using System.Collections;

namespace BeyondDuplicateCheck3
{
    /// <summary>
    /// All members are static, so the parsed word lists live for the whole application domain, and
    /// every caller shares them.
    /// </summary>
    public class Duplication
    {
        /// <summary>
        /// Uppercased words that GetCombinations drops from the input. This stays null until
        /// RawIgnoredList is first assigned.
        /// </summary>
        private static System.Collections.ArrayList alIgnoredList;
        /// <summary>
        /// Maps an uppercased key to its replacement text. The value is a string when the key
        /// appeared once, and an object[] when it appeared more than once.
        /// </summary>
        private static System.Collections.Hashtable htShortHandList;
        /// <summary>
        /// Uses the same shape as the shorthand table: a string for a single value, or an object[]
        /// for a key listed several times.
        /// </summary>
        private static System.Collections.Hashtable htAliasList;
        private static String sRawIgnoredList;
        private static String sRawShortHandList;
        private static String sRawAliasList;
        /// <summary>
        /// Write-only. Each assignment replaces the whole ignored list with the non-empty,
        /// uppercased pieces of a semicolon-separated string, so "the;;and;" gives THE and AND.
        /// </summary>
        protected internal static string RawIgnoredList
        {
            set
            {
                sRawIgnoredList = value;

                // The list is created once and then reused, so every later assignment clears and
                // refills the same instance.
                if (alIgnoredList == null)
                {
                    alIgnoredList = new ArrayList();
                }


                string[] sSplitString = sRawIgnoredList.Split(";".ToCharArray());
                // Clearing before the refill means the new value replaces the old list rather than
                // adding to it.
                alIgnoredList.Clear();
                foreach (string sTempSubString in sSplitString)
                {
                    // Doubled or trailing semicolons produce empty pieces, and they are skipped
                    // here.
                    if (sTempSubString != String.Empty)
                    {
                        // Entries are stored in uppercase because GetCombinations uppercases the
                        // input before it compares words with this list.
                        alIgnoredList.Add(sTempSubString.ToUpper());
                    }
                }
            }
        }
        /// <summary>
        /// Write-only. This setter parses "KEY=VALUE;KEY=VALUE" into htShortHandList, uppercasing
        /// both sides, and it rebuilds the table on each assignment.
        /// </summary>
        protected internal static string RawShortHandList
        {
            set
            {
                sRawShortHandList = value;

                if (htShortHandList == null)
                {
                    htShortHandList = new Hashtable();
                }

                string[] sSplitString = sRawShortHandList.Split(";".ToCharArray());
                // The previous mappings are discarded, so only the pairs in the latest string
                // remain.
                htShortHandList.Clear();
                foreach (string sTempSubString in sSplitString)
                {
                    if (sTempSubString != String.Empty)
                    {
                        String sKey = String.Empty;
                        String sValue = String.Empty;

                        // Splitting on '=' must give exactly two parts. "A=B=C" gives three and
                        // "A" gives one, so both are silently skipped.
                        string[] sKeyValue = sTempSubString.Split("=".ToCharArray());

                        if (sKeyValue.Length == 2)
                        {
                            sKey = sKeyValue.GetValue(0).ToString();
                            sValue = sKeyValue.GetValue(1).ToString();

                            if (sKey != null) { sKey = sKey.ToUpper(); };
                            if (sValue != null) { sValue = sValue.ToUpper(); }

                            if (sKey != null && sValue != null)
                            {
                                // A repeated key collects all of its values. For
                                // "ST=SAINT;ST=STREET", ST first holds the string "SAINT" and then
                                // becomes an object[] { "SAINT", "STREET" }.
                                if (htShortHandList.ContainsKey(sKey))
                                {
                                    ArrayList alTemp = new ArrayList();

                                    // The first value is stored as a plain string, so the second
                                    // occurrence must wrap it in a list before it can be extended.
                                    if (htShortHandList[sKey].GetType() == typeof(string))
                                    {
                                        alTemp = new ArrayList();
                                        alTemp.Add(htShortHandList[sKey]);
                                    }
                                    else if (htShortHandList[sKey] is System.Array)
                                    {
                                        // From the third occurrence on, the existing array is
                                        // copied into a list so that one more value can be
                                        // appended.
                                        alTemp = new ArrayList((htShortHandList[sKey] as System.Array));
                                    }

                                    alTemp.Add(sValue);
                                    // ToArray returns object[]. This is why the readers in
                                    // GetCombinations test for System.Array and not for ArrayList.
                                    htShortHandList[sKey] = alTemp.ToArray();
                                }
                                else
                                {
                                    htShortHandList.Add(sKey, sValue);
                                }
                            }

                        }

                    }
                }
            }
        }
        /// <summary>
        /// Write-only. It uses the same "KEY=VALUE;..." format and the same duplicate-key handling
        /// as RawShortHandList, but it fills htAliasList.
        /// </summary>
        protected internal static string RawAliasList
        {
            set
            {
                sRawAliasList = value;

                if (htAliasList == null)
                {
                    htAliasList = new Hashtable();
                }

                string[] sSplitString = sRawAliasList.Split(";".ToCharArray());
                // The old aliases are removed, so each assignment is a full replacement.
                htAliasList.Clear();
                foreach (string sTempSubString in sSplitString)
                {
                    if (sTempSubString != String.Empty)
                    {
                        String sKey = String.Empty;
                        String sValue = String.Empty;

                        string[] sKeyValue = sTempSubString.Split("=".ToCharArray());

                        // Entries that do not split into exactly one key and one value on '=' are
                        // ignored.
                        if (sKeyValue.Length == 2)
                        {
                            sKey = sKeyValue.GetValue(0).ToString();
                            sValue = sKeyValue.GetValue(1).ToString();

                            if (sKey != null) { sKey = sKey.ToUpper(); };
                            if (sValue != null) { sValue = sValue.ToUpper(); }

                            if (sKey != null && sValue != null)
                            {
                                // As in the shorthand table, the first value is kept as a string
                                // and later values turn the entry into an object[] that holds all
                                // of them.
                                if (htAliasList.ContainsKey(sKey))
                                {
                                    ArrayList alTemp = new ArrayList();

                                    if (htAliasList[sKey].GetType() == typeof(string))
                                    {
                                        alTemp = new ArrayList();
                                        alTemp.Add(htAliasList[sKey]);
                                    }
                                    else if (htAliasList[sKey] is System.Array)
                                    {
                                        alTemp = new ArrayList((htAliasList[sKey] as System.Array));
                                    }

                                    alTemp.Add(sValue);
                                    htAliasList[sKey] = alTemp.ToArray();
                                }
                                else
                                {
                                    htAliasList.Add(sKey, sValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uppercases the text, removes repeated spaces, and glues runs of one-letter words
        /// together. For example, "i b m  corp" becomes "IBM CORP" and "J SMITH" becomes "J SMITH".
        /// </summary>
        protected internal static string StripTextOfExtraSpaces(string argText)
        {
            // This call sits outside the try, so a null argument throws to the caller instead of
            // reaching the catch below.
            argText = argText.ToUpper();
            string sCleanText = string.Empty;
            try
            {
                bool bIsPreviousCharacterBroken = false;
                string sBrokenWord = string.Empty;
                // Only the space character is a separator. Tabs and other whitespace stay inside
                // words.
                string[] textWordArray = argText.Split(" ".ToCharArray());

                foreach (var word in textWordArray)
                {
                    // Consecutive spaces leave empty entries in the split, and they are skipped
                    // here, which collapses runs of spaces.
                    if (word.Length != 0)
                    {
                        // A one-character word is buffered in sBrokenWord rather than written out,
                        // so that "I", "B", "M" accumulate into "IBM".
                        if (word.Length == 1)
                        {
                            if (!bIsPreviousCharacterBroken) { bIsPreviousCharacterBroken = true; }
                            sBrokenWord += word;
                        }
                        else
                        {
                            // A longer word ends any pending run of single letters, so the
                            // buffered run is written first and word order is kept.
                            if (bIsPreviousCharacterBroken)
                            {
                                // The comparison is true only when sBrokenWord is empty, and in
                                // that case nothing is appended. Otherwise the run is added after
                                // a separating space.
                                var sCurrentString = " " + sBrokenWord == " " ? String.Empty : " " + sBrokenWord;
                                sCleanText += sCurrentString;
                                // Trimming after each append removes the leading space that is
                                // added when sCleanText is still empty.
                                sCleanText = sCleanText.Trim();
                                bIsPreviousCharacterBroken = false;
                                sBrokenWord = string.Empty;
                            }
                            sCleanText += (" " + word == " " ? String.Empty : " " + word);
                            sCleanText = sCleanText.Trim();
                        }
                    }
                }

                // A run of single letters at the end of the text has no longer word after it to
                // trigger the flush, so it is written out here.
                if (bIsPreviousCharacterBroken)
                {
                    var sCurrentString = " " + sBrokenWord == " " ? String.Empty : " " + sBrokenWord;
                    sCleanText += sCurrentString;
                    sCleanText = sCleanText.Trim();
                    bIsPreviousCharacterBroken = false;
                    sBrokenWord = string.Empty;
                }
                return sCleanText.Trim();
            }
            catch
            {
                // If anything fails, the caller still gets the uppercased text, only without the
                // spacing cleanup.
                return argText;
            }
        }
        /// <summary>
        /// Removes every character except ASCII letters, ASCII digits, space, apostrophe, hyphen
        /// and ampersand. For example, "O'NEIL &amp; CO., LTD." becomes "O'NEIL &amp; CO LTD" and
        /// accented letters disappear.
        /// </summary>
        protected internal static string RemoveInvalidCharacters(string argText)
        {
            // The loop walks a snapshot taken by ToCharArray, so changing argText inside the loop
            // does not disturb the iteration.
            foreach (char chr in argText.ToCharArray())
            {
                switch (chr)
                {
                    case '\'':
                        break;
                    case '-':
                        break;
                    case '&':
                        break;
                    case ' ':
                        break;
                    default:
                        // The ranges 48-57, 65-90 and 97-122 are '0'-'9', 'A'-'Z' and 'a'-'z'.
                        // Anything outside them that is not one of the four cases above is
                        // removed.
                        if (!((chr >= 48 && chr <= 57) || ((chr >= 65 && chr <= 90)) || ((chr >= 97 && chr <= 122))))
                        {
                            // Replace removes every occurrence at once, so later repeats of the
                            // same character find nothing left to remove.
                            argText = argText.Replace(chr.ToString(), string.Empty);
                        }
                        break;
                }
            }
            return argText;
        }
        /// <summary>
        /// Set to true only when exactly one word survives filtering in GetCombinations. Callers on
        /// the same thread can read it afterward to tell the single-word pattern set from the
        /// multi-word one.
        /// </summary>
        [ThreadStatic]
        protected internal static bool isSingleWordSearch;
        /// <summary>
        /// Turns free text into LIKE-style patterns. The result depends on how many words survive
        /// cleanup: none gives an empty list, one gives literal, wildcard, shorthand and alias
        /// forms, two gives a phrase pattern, and three or more gives a prefix pattern. Any
        /// exception also yields an empty list.
        /// </summary>
        protected internal static System.Collections.ArrayList GetCombinations(string argText)
        {
            try
            {
                // This flag is kept per thread, so requests running at once do not share it. It is
                // reset on every call and holds the result of the most recent call only.
                isSingleWordSearch = false;
                System.Collections.ArrayList alSubStrings = new System.Collections.ArrayList();
                System.Collections.ArrayList alSearchStrings = new System.Collections.ArrayList();


                // Spaces are tidied before punctuation is removed. As a result, "A. B." is seen as
                // two two-character words and is not joined into "AB", and a word of punctuation
                // alone, as in "ACME / HOLDINGS", leaves an empty word that the split drops.
                argText = StripTextOfExtraSpaces(argText);
                // This runs after the space cleanup, so characters removed here can leave a word
                // that is shorter than the one-letter check expected.
                argText = RemoveInvalidCharacters(argText);

                // RemoveEmptyEntries drops the empty words left behind when a word consisted only
                // of removed characters.
                alSubStrings.AddRange(argText.Split(" ".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
                // The words are copied into alTemp, and alSubStrings is rebuilt from that copy in
                // the loop below, keeping only ignored-list filtered and ampersand-merged words.
                System.Collections.ArrayList alTemp = alSubStrings.Clone() as System.Collections.ArrayList;

                alSubStrings.Clear();

                bool bAttachPreviousWord = false;
                bool bAttachNextWord = false;
                String sPreviousWord = String.Empty;

                // Words joined by a loose ampersand are merged into one entry. For "SMITH &
                // JONES", SMITH is kept. "&" both ends and starts with '&', so it is appended to
                // give "SMITH&" and sets the attach flag. JONES is then appended to give
                // "SMITH&JONES".
                foreach (String sTempSubString in alTemp)
                {
                    if (!bAttachPreviousWord && !bAttachNextWord)
                    {
                        // A word ending in '&' means the next word must be glued onto the last
                        // stored entry rather than stored on its own.
                        if (sTempSubString.Substring(sTempSubString.Length - 1) == "&") { bAttachPreviousWord = true; }
                        // A word starting with '&' is glued onto the last stored entry. It
                        // bypasses the ignored-list and length checks.
                        if (sTempSubString.Substring(0, 1) == "&")
                        {
                            if (alSubStrings.Count == 0)
                            {
                                // When nothing has been stored yet, the previous raw word (which
                                // was ignored or too short) is used in its place. At the very
                                // start of the text, that previous word is empty.
                                alSubStrings.Add(sPreviousWord + sTempSubString.Trim());
                            }
                            else
                            {
                                alSubStrings[alSubStrings.Count - 1] = (alSubStrings[alSubStrings.Count - 1] as string) + sTempSubString.Trim();
                            }
                            bAttachNextWord = false;
                        }
                        else if (!alIgnoredList.Contains(sTempSubString) && sTempSubString.Trim().Length > 1)
                        {
                            // A word is stored on its own only if it is not in the ignored list
                            // and has at least two characters, so single letters left over from
                            // cleanup are dropped.
                            alSubStrings.Add(sTempSubString);
                        };
                    }
                    else
                    {
                        if (bAttachPreviousWord)
                        {
                            // The word after a trailing '&' is appended without any filtering. If
                            // nothing has been stored yet, the index is -1 and the catch returns
                            // an empty list.
                            alSubStrings[alSubStrings.Count - 1] = (alSubStrings[alSubStrings.Count - 1] as string) + sTempSubString.Trim();
                            bAttachPreviousWord = false;
                        }
                        if (bAttachNextWord)
                        {
                            bAttachNextWord = false;
                        }
                    }
                    // This remembers the raw word, including ignored ones, for the empty-list case
                    // of a leading '&' word.
                    sPreviousWord = sTempSubString;
                }

                alTemp.Clear();
                alTemp = null;
                // Input with no usable words, such as empty text or only ignored words, returns an
                // empty list before any patterns are built.
                if (alSubStrings.Count == 0) { return new ArrayList(); };

                if (alSubStrings.Count == 1)
                {
                    isSingleWordSearch = true;
                }

                // Every addition in this loop sits inside the isSingleWordSearch branch, so
                // patterns are produced here only when exactly one word remains. For two or more
                // words, the branches after the loop build the result.
                for (int i = 0; i < alSubStrings.Count; i++)
                {
                    String sSearchString = alSubStrings[i].ToString();
                    if (!alIgnoredList.Contains(sSearchString))
                    {
                        String sSubString_LiteralSearchingString = String.Empty;
                        String sSubString_MulticharWildcard = String.Empty;
                        String sSubString_SingleCharWildcard = String.Empty;
                        String sTempSearchString = String.Empty;

                        sSubString_LiteralSearchingString = sSearchString;

                        // This counts apostrophes and hyphens together. Only a word with exactly
                        // one of them, such as "O'NEIL" or "SMITH-JONES", is split below.
                        int charactercount = 0;
                        String retainlonger_signal = String.Empty;
                        foreach (char chr in sSubString_LiteralSearchingString)
                        {
                            if (chr == Char.Parse("'")) { charactercount++; };
                            if (chr == Char.Parse("-")) { charactercount++; };
                        }

                        if (charactercount == 1)
                        {
                            string[] seperators = { "'", "-" };
                            foreach (String sep in seperators)
                            {
                                if (sSubString_LiteralSearchingString.IndexOf(sep) >= 0)
                                {
                                    // This splits at the separator, and the trim then removes it
                                    // from the second part. For "O'NEIL", First_Part is "O" and
                                    // Second_Part is "NEIL".
                                    String First_Part = sSubString_LiteralSearchingString.Substring(0, sSubString_LiteralSearchingString.IndexOf(sep));
                                    String Second_Part = sSubString_LiteralSearchingString.Substring(sSubString_LiteralSearchingString.IndexOf(sep));

                                    First_Part = First_Part.Trim(sep.ToCharArray());
                                    Second_Part = Second_Part.Trim(sep.ToCharArray());

                                    // The longer side is kept, and a tie keeps the left side.
                                    // "O'NEIL" keeps NEIL with signal "R", and "SMITH-J" keeps
                                    // SMITH with signal "L".
                                    if (First_Part.Length >= Second_Part.Length)
                                    {
                                        sSubString_LiteralSearchingString = First_Part;
                                        retainlonger_signal = "L";
                                        break;
                                    }
                                    else
                                    {
                                        sSubString_LiteralSearchingString = Second_Part;
                                        retainlonger_signal = "R";
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            retainlonger_signal = String.Empty;
                        }

                        // Letter-by-letter forms are built only for short, non-numeric words that
                        // were not split on an apostrophe or hyphen. The length limit comes from
                        // Functions.SearchWordLength(). An empty string counts as numeric here.
                        if (sSubString_LiteralSearchingString.Length <= Functions.SearchWordLength() && !isNumeric(sSubString_LiteralSearchingString) && retainlonger_signal == String.Empty)
                        {
                            // Words containing '&' get the spaced form but not the dotted form.
                            if (sSubString_LiteralSearchingString.IndexOf("&") < 0)
                            {
                                sSubString_SingleCharWildcard = Dot(sSubString_LiteralSearchingString);
                            }
                            sSubString_MulticharWildcard = Space(sSubString_LiteralSearchingString);
                        }

                        if (isSingleWordSearch)
                        {
                            if (retainlonger_signal == String.Empty)
                            { //don't do it for hypens and apostophz

                                // For an ampersand word such as "SMITH&JONES", the nine patterns
                                // written below use the joiners "&", " &", "& ", " & ", " and ",
                                // "+", " +", "+ " and " + ", all wrapped in '%'.
                                if (sSubString_LiteralSearchingString.IndexOf("&") >= 0)
                                {
                                    // Only the text before the first '&' and the text between the
                                    // first and second '&' are used. Anything after a second '&'
                                    // is dropped.
                                    String sSubString_MulticharWildcard_part1 = sSubString_LiteralSearchingString.Split("&".ToCharArray()).GetValue(0).ToString();
                                    String sSubString_MulticharWildcard_part2 = sSubString_LiteralSearchingString.Split("&".ToCharArray()).GetValue(1).ToString();
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "&" + sSubString_MulticharWildcard_part2 + "%");
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " &" + sSubString_MulticharWildcard_part2 + "%");
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "& " + sSubString_MulticharWildcard_part2 + "%");
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " & " + sSubString_MulticharWildcard_part2 + "%");
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " and " + sSubString_MulticharWildcard_part2 + "%");
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+" + sSubString_MulticharWildcard_part2 + "%");
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " +" + sSubString_MulticharWildcard_part2 + "%");
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+ " + sSubString_MulticharWildcard_part2 + "%");
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " + " + sSubString_MulticharWildcard_part2 + "%");

                                    // If the left part has shorthand entries, each value replaces
                                    // the left part in another set of nine joiner patterns.
                                    if (htShortHandList.ContainsKey(sSubString_MulticharWildcard_part1))
                                    {
                                        // A string value means there was one mapping. An object[]
                                        // means the key was listed several times, and each value
                                        // gets its own nine patterns.
                                        if (htShortHandList[sSubString_MulticharWildcard_part1].GetType() == typeof(string))
                                        {
                                            alSearchStrings.Add("%" + htShortHandList[sSubString_MulticharWildcard_part1] + "&" + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htShortHandList[sSubString_MulticharWildcard_part1] + " &" + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htShortHandList[sSubString_MulticharWildcard_part1] + "& " + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htShortHandList[sSubString_MulticharWildcard_part1] + " & " + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htShortHandList[sSubString_MulticharWildcard_part1] + " and " + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htShortHandList[sSubString_MulticharWildcard_part1] + "+" + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htShortHandList[sSubString_MulticharWildcard_part1] + " +" + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htShortHandList[sSubString_MulticharWildcard_part1] + "+ " + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htShortHandList[sSubString_MulticharWildcard_part1] + " + " + sSubString_MulticharWildcard_part2 + "%");
                                        }
                                        else if (htShortHandList[sSubString_MulticharWildcard_part1] is System.Array)
                                        {
                                            System.Array objArray = htShortHandList[sSubString_MulticharWildcard_part1] as System.Array;
                                            foreach (object o in objArray)
                                            {
                                                alSearchStrings.Add("%" + o + "&" + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " &" + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + "& " + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " & " + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " and " + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + "+" + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " +" + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + "+ " + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " + " + sSubString_MulticharWildcard_part2 + "%");
                                            }
                                        }
                                    }
                                    // This is the same substitution for the right part. The left
                                    // part stays as typed, so left and right replacements are
                                    // never combined in one pattern.
                                    if (htShortHandList.ContainsKey(sSubString_MulticharWildcard_part2))
                                    {
                                        if (htShortHandList[sSubString_MulticharWildcard_part2].GetType() == typeof(string))
                                        {
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "&" + htShortHandList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " &" + htShortHandList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "& " + htShortHandList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " & " + htShortHandList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " and " + htShortHandList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+" + htShortHandList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " +" + htShortHandList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+ " + htShortHandList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " + " + htShortHandList[sSubString_MulticharWildcard_part2] + "%");
                                        }
                                        else if (htShortHandList[sSubString_MulticharWildcard_part2] is System.Array)
                                        {
                                            System.Array objArray = htShortHandList[sSubString_MulticharWildcard_part2] as System.Array;
                                            foreach (object o in objArray)
                                            {
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "&" + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " &" + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "& " + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " & " + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " and " + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+" + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " +" + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+ " + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " + " + o + "%");
                                            }
                                        }
                                    }
                                    // Alias values for the left part are substituted in the same
                                    // nine-joiner way as the shorthand values above.
                                    if (htAliasList.ContainsKey(sSubString_MulticharWildcard_part1))
                                    {
                                        if (htAliasList[sSubString_MulticharWildcard_part1].GetType() == typeof(string))
                                        {
                                            alSearchStrings.Add("%" + htAliasList[sSubString_MulticharWildcard_part1] + "&" + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htAliasList[sSubString_MulticharWildcard_part1] + " &" + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htAliasList[sSubString_MulticharWildcard_part1] + "& " + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htAliasList[sSubString_MulticharWildcard_part1] + " & " + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htAliasList[sSubString_MulticharWildcard_part1] + " and " + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htAliasList[sSubString_MulticharWildcard_part1] + "+" + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htAliasList[sSubString_MulticharWildcard_part1] + " +" + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htAliasList[sSubString_MulticharWildcard_part1] + "+ " + sSubString_MulticharWildcard_part2 + "%");
                                            alSearchStrings.Add("%" + htAliasList[sSubString_MulticharWildcard_part1] + " + " + sSubString_MulticharWildcard_part2 + "%");
                                        }
                                        else if (htAliasList[sSubString_MulticharWildcard_part1] is System.Array)
                                        {
                                            System.Array objArray = htAliasList[sSubString_MulticharWildcard_part1] as System.Array;
                                            foreach (object o in objArray)
                                            {
                                                alSearchStrings.Add("%" + o + "&" + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " &" + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + "& " + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " & " + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " and " + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + "+" + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " +" + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + "+ " + sSubString_MulticharWildcard_part2 + "%");
                                                alSearchStrings.Add("%" + o + " + " + sSubString_MulticharWildcard_part2 + "%");
                                            }
                                        }
                                    }
                                    // Alias values for the right part are substituted, with the
                                    // left part unchanged.
                                    if (htAliasList.ContainsKey(sSubString_MulticharWildcard_part2))
                                    {
                                        if (htAliasList[sSubString_MulticharWildcard_part2].GetType() == typeof(string))
                                        {
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "&" + htAliasList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " &" + htAliasList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "& " + htAliasList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " & " + htAliasList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " and " + htAliasList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+" + htAliasList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " +" + htAliasList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+ " + htAliasList[sSubString_MulticharWildcard_part2] + "%");
                                            alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " + " + htAliasList[sSubString_MulticharWildcard_part2] + "%");
                                        }
                                        else if (htAliasList[sSubString_MulticharWildcard_part2] is System.Array)
                                        {
                                            System.Array objArray = htAliasList[sSubString_MulticharWildcard_part2] as System.Array;
                                            foreach (object o in objArray)
                                            {
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "&" + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " &" + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "& " + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " & " + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " and " + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+" + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " +" + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + "+ " + o + "%");
                                                alSearchStrings.Add("%" + sSubString_MulticharWildcard_part1 + " + " + o + "%");
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A plain single word gives an exact match and a "WORD %"
                                    // pattern, and it also gets a "%(WORD)%" pattern when the word
                                    // is short.
                                    alSearchStrings.Add(sSubString_LiteralSearchingString);
                                    alSearchStrings.Add(sSubString_LiteralSearchingString + " %");
                                    if (sSubString_LiteralSearchingString.Trim().Length <= Functions.SearchWordLength())
                                    {
                                        alSearchStrings.Add("%(" + sSubString_LiteralSearchingString.Trim() + ")%");
                                    }
                                    // Each shorthand value for the word adds its own exact and
                                    // "VALUE %" patterns. The key matches because both the key and
                                    // the word are uppercase.
                                    if (htShortHandList.ContainsKey(sSubString_LiteralSearchingString))
                                    {
                                        if (htShortHandList[sSubString_LiteralSearchingString].GetType() == typeof(string))
                                        {
                                            alSearchStrings.Add(htShortHandList[sSubString_LiteralSearchingString]);
                                            alSearchStrings.Add(htShortHandList[sSubString_LiteralSearchingString] + " %");
                                        }
                                        else if (htShortHandList[sSubString_LiteralSearchingString] is System.Array)
                                        {
                                            System.Array objArray = htShortHandList[sSubString_LiteralSearchingString] as System.Array;
                                            foreach (object o in objArray)
                                            {
                                                alSearchStrings.Add(o);
                                                alSearchStrings.Add(o + " %");
                                            }
                                        }
                                    }
                                    // Alias values are added in the same exact and "VALUE %" pairs
                                    // as the shorthand values.
                                    if (htAliasList.ContainsKey(sSubString_LiteralSearchingString))
                                    {
                                        if (htAliasList[sSubString_LiteralSearchingString].GetType() == typeof(string))
                                        {
                                            alSearchStrings.Add(htAliasList[sSubString_LiteralSearchingString]);
                                            alSearchStrings.Add(htAliasList[sSubString_LiteralSearchingString] + " %");
                                        }
                                        else if (htAliasList[sSubString_LiteralSearchingString] is System.Array)
                                        {
                                            System.Array objArray = htAliasList[sSubString_LiteralSearchingString] as System.Array;
                                            foreach (object o in objArray)
                                            {
                                                alSearchStrings.Add(o);
                                                alSearchStrings.Add(o + " %");
                                            }
                                        }
                                    }
                                }
                            }
                            else if (retainlonger_signal == "R")
                            {
                                // The kept part came from the right of the separator. For "O'NEIL"
                                // this adds "%NEIL" and "%NEIL %".
                                alSearchStrings.Add("%" + sSubString_LiteralSearchingString);
                                alSearchStrings.Add("%" + sSubString_LiteralSearchingString + " %");
                            }
                            else if (retainlonger_signal == "L")
                            {
                                // The kept part came from the left of the separator. For "SMITH-J"
                                // this adds "SMITH" and "SMITH%".
                                alSearchStrings.Add(sSubString_LiteralSearchingString);
                                alSearchStrings.Add(sSubString_LiteralSearchingString + "%");
                            }

                            // The dotted form is added only when it was built above. For "IBM"
                            // this adds "I.B.M%" and "%I.B.M%".
                            if (sSubString_SingleCharWildcard.Length != 0)
                            {
                                alSearchStrings.Add(sSubString_SingleCharWildcard + "%");
                                if (sSubString_LiteralSearchingString.Trim().Length <= Functions.SearchWordLength())
                                {
                                    alSearchStrings.Add("%" + sSubString_SingleCharWildcard + "%");
                                }
                            }
                            // The spaced form gives letter-by-letter patterns. For "IBM" they are
                            // "I B M %" and "%I B M %".
                            if (sSubString_MulticharWildcard.Length != 0)
                            {
                                alSearchStrings.Add(sSubString_MulticharWildcard + " %");
                                if (sSubString_LiteralSearchingString.Trim().Length <= Functions.SearchWordLength())
                                {
                                    alSearchStrings.Add("%" + sSubString_MulticharWildcard + " %");
                                }
                            };
                        }
                    }
                }

                // PERFORM FOR THE DOUBLE STRING SEARCH
                if (alSubStrings.Count == 2)
                {
                    // The two-word result starts from an empty list and uses only the phrase
                    // patterns built below.
                    alSearchStrings.Clear();
                    // This adds up the length of "WORD1 WORD2" including the single space. For
                    // "ACME HOLDINGS" it gives 4 + 1 + 8 = 13.
                    int totalcharacterlength = 0;
                    for (int i = 0; i < alSubStrings.Count; i++)
                    {
                        var singlestring = alSubStrings[i] as string;
                        if (totalcharacterlength == 0)
                        {
                            totalcharacterlength += singlestring.Length;
                        }
                        else
                        {
                            totalcharacterlength += singlestring.Length + 1;
                        }
                        if (singlestring.IndexOf("&") >= 0) { singlestring = singlestring.Replace("&", "%&%"); }
                    }

                    String word1 = "";
                    String word2 = "";
                    word1 = alSubStrings[0].ToString();
                    word2 = alSubStrings[1].ToString();

                    // An '&' inside either word becomes "%&%", so "AT&T" matches "AT & T" as well.
                    word1 = word1.Replace("&", "%&%");
                    word2 = word2.Replace("&", "%&%");

                    // Long pairs get looser patterns that allow extra text after each word.
                    // Shorter pairs keep the two words adjacent and add a "%(...)%" form. The
                    // threshold comes from Functions.DoubleSearchWordLength().
                    if (totalcharacterlength >= Functions.DoubleSearchWordLength())
                    {
                        // For ACME and HOLDINGS over the threshold, this yields "%ACME%
                        // HOLDINGS%", "ACME% HOLDINGS%" and "%ACME% HOLDINGS".
                        alSearchStrings.Add("%" + word1 + "% " + word2 + "%");
                        alSearchStrings.Add(word1 + "% " + word2 + "%");
                        alSearchStrings.Add("%" + word1 + "% " + word2);
                    }
                    else
                    {
                        alSearchStrings.Add("% " + word1 + " " + word2 + " %");
                        alSearchStrings.Add(word1 + " " + word2 + " %");
                        alSearchStrings.Add("% " + word1 + " " + word2);
                        alSearchStrings.Add("%(" + word1 + " " + word2 + ")%");
                    }

                }
                else if (alSubStrings.Count > 2)
                {
                    // Only the first three words are used, and any words after them have no effect
                    // on the result.
                    String threeWordPattern = string.Empty;
                    for (int i = 0; i < 3; i++)
                    {
                        String sTempString = alSubStrings[i] as String;
                        // Each word is cut to at most three characters and followed by "% ". For
                        // example, "ACME HOLDINGS GROUP" builds "ACM% HOL% GRO% ".
                        threeWordPattern += (sTempString.Length >= 3 ? sTempString.Substring(0, 3) : sTempString) + "% ";
                    }
                    // TrimEnd removes the final space. A second copy with a leading "% " matches
                    // the same prefixes when other text comes before them.
                    alSearchStrings.Add(threeWordPattern.TrimEnd());
                    alSearchStrings.Add("% " + threeWordPattern.TrimEnd());
                }

                return alSearchStrings;
            }
            catch (Exception ex)
            {
                // Any failure, such as null input or word lists that were never assigned, gives an
                // empty list instead of throwing.
                return new System.Collections.ArrayList();
            }
        }
        /// <summary>
        /// Puts a dot after each character and then trims the trailing dot, so "IBM" becomes
        /// "I.B.M". An empty input returns an empty string.
        /// </summary>
        protected internal static string Dot(string argText)
        {
            String str = String.Empty;
            foreach (char chr in argText)
            {
                str += chr + ".";
            }
            str = str.TrimEnd(". ".ToCharArray());
            return str;
        }
        /// <summary>
        /// Puts a space after each character and then trims the trailing space, so "IBM" becomes "I
        /// B M" and "AT&amp;T" becomes "A T &amp; T".
        /// </summary>
        protected internal static string Space(string argText)
        {
            String str = String.Empty;
            foreach (char chr in argText)
            {
                str += chr + " ";
            }
            str = str.TrimEnd(". ".ToCharArray());
            return str;
        }
        /// <summary>
        /// True only when every character after trimming is an ASCII digit. Empty or
        /// whitespace-only text returns true, and signs, decimal points and other digit scripts
        /// return false.
        /// </summary>
        protected internal static bool isNumeric(string argText)
        {
            argText = argText.Trim();
            foreach (char chr in argText)
            {
                if (chr < 48 || chr > 57)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a new list with every arrangement produced by Combinatorial.Permutations for each
        /// array in argList.
        /// </summary>
        protected internal static ArrayList AddPermutations(ArrayList argList)
        {
            try
            {
                ArrayList list = new ArrayList();
                // Each element is cast to System.Array. An element of any other type throws, and
                // the catch then returns the input unchanged.
                foreach (System.Array arrValue in argList)
                {
                    Combinatorial.Permutations permutations = new Combinatorial.Permutations(arrValue);
                    while (permutations.MoveNext())
                    {
                        System.Array value = (System.Array)permutations.Current;
                        // Clone gives each stored entry its own array, so later changes to the
                        // array Current returned cannot alter entries already in the list.
                        value = (System.Array)value.Clone();
                        list.Add(value);
                    }
                }
                return list;
            }
            catch
            {
                // On any failure, the caller gets back the same list it passed in rather than a
                // partial result.
                return argList;
            }
        }
    }
}

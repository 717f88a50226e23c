using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Brivitro.Model.Data.Redshift
{
    /// <summary>
    /// Finds keywords in SQL text while skipping anything inside quotes or comments, tracked with a
    /// small state machine.
    /// </summary>
    public static class RedshiftIndexFinder
    {
        public enum STATES
        {
            Normal,
            InSingleQuotation,
            InDoubleQuotation,
            InSingleLineComment,
            InMultipleLineComment
        }

        private const char SINGLE_QUOTATION_MARK = '\'';
        private const char DOUBLE_QUOTATION_MARK = '"';
        private const string SINGLE_LINE_COMMENT_WITH_DASHES = "--";
        private const string BEGINNING_OF_MULTIPLE_LINES_COMMENTARY = "/*";
        private const string END_OF_MULTIPLE_LINES_COMMENTARY = "*/";
        
        /// <summary>
        /// The word boundaries keep a keyword from matching inside a longer identifier, e.g. COPY
        /// inside COPYING.
        /// </summary>
        public static string RegexPreparationProperlySurrounded(string text) => "\\b" + text + "\\b";

        /// <summary>
        /// Finds a sourceText by given regex but not if it is placed in a commentary or within quotation marks
        /// </summary>
        /// <returns>First -- start of source, Second -- end of source</returns>
        public static (int, int) FindUncommentedAndUnquotedRegexIndex(string sourceText, Regex regex, int startingIndex = 0)
        {
            // The state is carried from one candidate match to the next, so text is scanned only
            // from the last stop.
            int startIndex = startingIndex;
            STATES currentState = STATES.Normal;
            while (startIndex < sourceText.Length)
            {
                Match match = regex.Match(sourceText, startIndex);
                if (!match.Success)
                {
                    return (-1, -1);
                }

                int index = match.Index;

                try
                {
                    // Checks whether the start of the match is inside a quote or comment. Any
                    // exception here is treated as "not found".
                    currentState = GetStateOfText(sourceText, currentState, startIndex, index);
                }
                catch
                {
                    return (-1, -1);
                }

                if (currentState == STATES.Normal)
                {
                    // The returned end index is inclusive: a four-letter match at 10 gives (10,
                    // 13).
                    return (index, index + match.Length - 1);
                }

                // The match was inside a quote or comment, so the search resumes right after it.
                startIndex = index + match.Length;
            }

            return (-1, -1);
        }

        /// <summary>
        /// Returns true when no comment starts before index, and false as soon as one is open. The
        /// index must be below the text length.
        /// </summary>
        public static bool ContainsComment(string sourceText, int index)
        {
            STATES currentState = STATES.Normal;
            
            if (sourceText.Length <= index)
            {
                throw new ArgumentException("Index should smaller than sourceText.Lenth");
            }

            for (int i = 0; i < index; i++)
            {
                currentState = GetStateOfText(sourceText, currentState, i, i);
                if (currentState == STATES.InSingleLineComment || currentState == STATES.InMultipleLineComment)
                {
                    return false;
                }
            }

            return true;
        }
        
        /// <summary>
        /// Runs the state machine over text from indexOfLastCheckedChar through lastIndexToCheck,
        /// both inclusive, and returns the state after the last character.
        /// </summary>
        public static STATES GetStateOfText(string text, STATES beginningState = STATES.Normal, int indexOfLastCheckedChar = 0, int? lastIndexToCheck = null)
        {
            STATES currentState = beginningState;
            int lastIndexToCheckIn = lastIndexToCheck ?? (text.Length - 1);
            
            if (indexOfLastCheckedChar < 0)
            {
                throw new ArgumentException("indexOfLastCheckedChar should be greater or equal than 0");
            }
            
            for (int i = indexOfLastCheckedChar; i <= lastIndexToCheckIn; i++)
            {
                switch (currentState)
                {
                    case STATES.Normal:
                        if (text[i] == DOUBLE_QUOTATION_MARK)
                        {
                            currentState = STATES.InDoubleQuotation;
                        }
                        else if (text[i] == SINGLE_QUOTATION_MARK)
                        {
                            currentState = STATES.InSingleQuotation;
                        }
                        else if (i + 1 < text.Length && text.Substring(i, 2) == SINGLE_LINE_COMMENT_WITH_DASHES)
                        {
                            currentState = STATES.InSingleLineComment;
                        }
                        else if (i + 1 < text.Length && text.Substring(i, 2) == BEGINNING_OF_MULTIPLE_LINES_COMMENTARY)
                        {
                            currentState = STATES.InMultipleLineComment;
                        }

                        break;
                    case STATES.InSingleQuotation:
                        // A quote preceded by an odd number of backslashes is escaped and does not
                        // close the string.
                        if (text[i] == SINGLE_QUOTATION_MARK && !IsNumberOfBackslashesOdd(text.Substring(0, i)))
                        {
                            // A doubled quote such as '' is an escaped quote inside the string, so
                            // both characters are consumed.
                            if (i + 1 < text.Length && text[i + 1] == SINGLE_QUOTATION_MARK)
                            {
                                i += 1; // skipping another '
                            }
                            else
                            {
                                currentState = STATES.Normal;
                            }
                        }

                        break;
                    case STATES.InDoubleQuotation:
                        if (text[i] == DOUBLE_QUOTATION_MARK && !IsNumberOfBackslashesOdd(text.Substring(0, i)))
                        {
                            if (i + 1 < text.Length && text[i + 1] == DOUBLE_QUOTATION_MARK)
                            {
                                i += 1; // skipping another "
                            }
                            else
                            {
                                currentState = STATES.Normal;
                            }
                        }

                        break;
                    case STATES.InSingleLineComment:
                        // The search for the newline stays within the checked range; if there is
                        // none, the comment is still open at the end of that range.
                        int endOfCommentary = text.IndexOf('\n', i, lastIndexToCheckIn - i + 1);
                        if (endOfCommentary == -1)
                        {
                            return STATES.InSingleLineComment;
                        }
                        else
                        {
                            currentState = STATES.Normal;
                            i = endOfCommentary; // skipping the rest of commentary
                        }

                        break;
                    case STATES.InMultipleLineComment:
                        // The closing marker must start within the checked range. Scanning resumes
                        // at the "*", and the loop increment then steps past it.
                        endOfCommentary = text.IndexOf(END_OF_MULTIPLE_LINES_COMMENTARY, i, lastIndexToCheckIn - i + 1);
                        if (endOfCommentary == -1)
                        {
                            return STATES.InMultipleLineComment;
                        }

                        currentState = STATES.Normal;
                        i = endOfCommentary; // skipping the rest of commentary
                        break;
                }
            }

            return currentState;
        }

        /// <summary>
        /// Counts the backslashes at the end of the text recursively: "a\\" has two (even), "a\"
        /// has one (odd).
        /// </summary>
        private static bool IsNumberOfBackslashesOdd(string sourceText)
        {
            if (string.IsNullOrEmpty(sourceText) || !sourceText.EndsWith("\\"))
            {
                return false;
            }

            return !IsNumberOfBackslashesOdd(sourceText.Remove(sourceText.Length - 1));
        }

        /// <summary>
        /// Return only the script written after the first whitespace after given keyword. Ignores white spaces in commentaries
        /// </summary>
        public static string GetValueAfterKeyWord(string script)
        {
            string valueAfterKeyWord = script;
            Regex regex = new Regex("\\s");
            bool containsComment = false;
            while (!containsComment)
            {
                int IndexOfWhiteSpace = FindUncommentedAndUnquotedRegexIndex(valueAfterKeyWord, regex).Item1;
                if (IndexOfWhiteSpace < 0)
                {
                    // no white space found
                    return script;
                }
                
                containsComment = ContainsComment(valueAfterKeyWord, IndexOfWhiteSpace);
                // When no comment precedes the whitespace, the part up to and including that
                // whitespace is dropped and the search repeats on the rest.
                valueAfterKeyWord = containsComment ? valueAfterKeyWord[..IndexOfWhiteSpace] : valueAfterKeyWord[IndexOfWhiteSpace..].TrimStart();
            }

            return valueAfterKeyWord;
        }
    }
}

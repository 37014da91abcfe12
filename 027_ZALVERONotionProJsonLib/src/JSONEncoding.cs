/*
 * Finds and classifies incoming JSON text and builds outgoing JSON by joining strings. ExtractJSON
 * scans raw input for the first balanced bracket block and stores it in JSON, which GetCommand
 * then reads; until an ExtractJSON call succeeds, GetCommand gives only Unknown. The helpers build
 * fragments: EncodeObject and HexEncodeNumber make quoted values or name:value pairs, EncodeArray
 * makes a named array, and EncodeObjects wraps a list of pairs in braces. No escaping is done, so
 * callers must pass text that is already valid JSON.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZALVERO.NotionProJsonLib
{
    public class JSONEncoding
    {
        /// <summary>
        /// Result words placed in the "r" field by the static responses below; for example,
        /// AckResponse is {"r":"ack"}.
        /// </summary>
        public const string ACK = "ack";
        public const string NACK = "nack";
        public const string UNKNOWN = "unknown";

        /// <summary>
        /// Set only by a successful ExtractJSON; a failed call leaves the previous value in place.
        /// </summary>
        public string JSON { get; private set; }

        public JsonCommand GetCommand()
        {
            // A blank JSON string, or one shorter than the 7-character prefix, is Unknown.
            if (string.IsNullOrWhiteSpace(JSON) || JSON.Length < 7) { return JsonCommand.Unknown; }

            // Skips the fixed prefix {"cd":" (7 characters), so "cd" must be the first key, with
            // no spaces: {"cd":"pu",...} leaves pu",... and the quote at index 2 cuts out "pu".
            string temp = JSON.Substring(7);
            int end = temp.IndexOf('"');
            // The parse is case-sensitive and also accepts the long alias names. A missing closing
            // quote or an unmatched name gives Unknown.
            if (end < 0 || !Enum.TryParse(temp.Remove(end), out JsonCommand command))
            {
                return JsonCommand.Unknown;
            }
            return command;
        }

        /// <summary>
        /// Extract the JSON from string.
        /// </summary>
        /// <param name="data"></param>
        /// <returns>True if found otherwise false</returns>
        public bool ExtractJSON(string data)
        {
            // Counts of brackets of each kind that are open since start; the block ends when both
            // counts return to zero.
            int squarBrackets = 0;
            int curlyBrackets = 0;
            int start = -1;

            if (string.IsNullOrWhiteSpace(data)) { return false; }

            for (int i = 0; i < data.Length; i++)
            {
                // Text before the first [ or { is skipped, including any stray closing brackets.
                if (start == -1)
                {
                    if (data[i] == '[')
                    {
                        squarBrackets++;
                        start = i;
                    }
                    else if (data[i] == '{')
                    {
                        curlyBrackets++;
                        start = i;
                    }
                }
                else
                {
                    if (data[i] == '[')
                    {
                        squarBrackets++;
                    }
                    else if (data[i] == '{')
                    {
                        curlyBrackets++;
                    }
                    else if (data[i] == ']')
                    {
                        squarBrackets--;
                    }
                    else if (data[i] == '}')
                    {
                        curlyBrackets--;
                    }

                    // Example: for xx{"a":[1]}yy, start is 2 and the counts rise to one curly and
                    // one square bracket; the ] leaves the curly count at 1, so only the final }
                    // ends the block, and JSON becomes {"a":[1]}.
                    if (squarBrackets == 0 && curlyBrackets == 0)
                    {
                        JSON = data.Substring(start, i + 1 - start);
                        return true;
                    }
                }
            }
            // The input held no balanced block, as with {"a":1 cut off mid-stream.
            return false;
        }

        #region static members
        public static string AckResponse => "{\"r\":\"" + ACK + "\"}";
        public static string NackResponse => "{\"r\":\"" + NACK + "\"}";
        public static string UnknownRespose => "{\"r\":\"" + UNKNOWN + "\"}";

        /// <summary>
        /// The result is a named array fragment with no outer braces, ready to pass to
        /// EncodeObjects. If the list is empty the result is the name with an empty array, as in
        /// "name":[]. The list items are inserted as they are, so each must already be valid JSON.
        /// </summary>
        public string EncodeArray(string name, List<string> jsonObjects)
        {
            bool first = true;

            string returnValue = null;
            foreach (string jsonObject in jsonObjects)
            {
                if (first)
                {
                    // The name and the opening bracket are added only when the first item is seen,
                    // so returnValue stays null for an empty list.
                    returnValue = EncodeObject(name) + ":[";
                    returnValue += jsonObject;
                    first = false;
                }
                else
                {
                    returnValue += "," + jsonObject;
                }
            }
            // If first is still true, the list was empty. For the items 1 and 2, the result is
            // "name":[1,2].
            returnValue = (first ? EncodeObject(name) + ":[" : returnValue) + "]";
            return returnValue;
        }

        public static string EncodeObject(object ob)
        {
            // The value is quoted as its ToString text; a null argument throws.
            return EncodeObject(ob.ToString());
        }

        public static string EncodeObject(DateTime date)
        {
            // Converts to UTC and formats with the sortable "s" pattern, yyyy-MM-ddTHH:mm:ss, then
            // appends Z and quotes the result; fractional seconds are dropped.
            return EncodeObject(date.ToUniversalTime().ToString("s") + "Z");
        }

        public static string EncodeObject(int number)
        {
            // Numbers are written unquoted, in the invariant culture.
            return number.ToString(CultureInfo.InvariantCulture);
        }

        public static string EncodeObject(string text)
        {
            const char quotes = '\"';
            // The text is wrapped as it is, so it must not contain quotes or backslashes.
            return quotes + text + quotes;
        }

        public static string HexEncodeNumber(int number, int precision)
        {
            // For 255 with precision 4, the format is X4, which gives "00FF" in quotes; a
            // precision smaller than the digits needed does not truncate the number.
            return EncodeObject(number.ToString("X" + precision.ToString(CultureInfo.InvariantCulture)));
        }

        public static string HexEncodeNumber(string name, int number, int precision)
        {
            // Gives a pair such as "id":"00FF".
            return EncodeObject(name, HexEncodeNumber(number, precision));
        }

        public static string EncodeObject(string name, DateTime date)
        {
            return EncodeObject(name, EncodeObject(date));
        }

        public static string EncodeObject(string name, int number)
        {
            return EncodeObject(name, EncodeObject(number));
        }

        /// <summary>
        /// Every named overload ends here: the name is quoted and the value is inserted as given.
        /// </summary>
        private static string EncodeObject(string name, string jsonObject)
        {
            return EncodeObject(name) + ":" + jsonObject;
        }

        /// <summary>
        /// Items should be name:value pairs from the helpers above. For example, the pairs "a":1
        /// and "b":"x" give {"a":1,"b":"x"}.
        /// </summary>
        public static string EncodeObjects(List<string> jsonObjects)
        {
            bool first = true;
            string returnValue = null;
            foreach (string jsonObject in jsonObjects)
            {
                if (first)
                {
                    returnValue = "{" + jsonObject;
                    first = false;
                }
                else
                {
                    returnValue += "," + jsonObject;
                }
            }
            returnValue += "}";
            return returnValue;
        }
        #endregion static members
    }
}

namespace Taltezo.Apps.MRC.MRCLibrary.Connection
{
    /// <summary>
    /// Reads the values of a $PSXN enquiry reply: "$PSXN,&lt;request&gt;,&lt;value 1&gt;,...,&lt;value n&gt;[*hh]".
    /// </summary>
    public static class MruEnquiryUtility
    {
        public static bool ParsePsxnVarDim1(string reply, out string value1)
        {
            var ok = ParsePsxn(reply, 1, out var v);
            value1 = v[0];
            return ok;
        }

        public static bool ParsePsxnVarDim2(string reply, out string value1, out string value2)
        {
            var ok = ParsePsxn(reply, 2, out var v);
            value1 = v[0];
            value2 = v[1];
            return ok;
        }

        public static bool ParsePsxnVarDim3(string reply, out string value1, out string value2, out string value3)
        {
            var ok = ParsePsxn(reply, 3, out var v);
            value1 = v[0];
            value2 = v[1];
            value3 = v[2];
            return ok;
        }

        public static bool ParsePsxnVarDim4(string reply, out string value1, out string value2, out string value3, out string value4)
        {
            var ok = ParsePsxn(reply, 4, out var v);
            value1 = v[0];
            value2 = v[1];
            value3 = v[2];
            value4 = v[3];
            return ok;
        }

        public static bool ParsePsxnVarDim8(string reply, out string value1, out string value2, out string value3, out string value4,
            out string value5, out string value6, out string value7, out string value8)
        {
            var ok = ParsePsxn(reply, 8, out var v);
            value1 = v[0];
            value2 = v[1];
            value3 = v[2];
            value4 = v[3];
            value5 = v[4];
            value6 = v[5];
            value7 = v[6];
            value8 = v[7];
            return ok;
        }

        /// <summary>
        /// Returns false for a null or empty reply, a first field other than "$PSXN", or a field
        /// count other than count + 2 (the tag and request fields). Example: "$PSXN,10,1.5,2*7F"
        /// with count 2 gives "1.5" and "2".
        /// </summary>
        private static bool ParsePsxn(string reply, int count, out string[] values)
        {
            // Allocated before any check so the wrappers can always index it; on failure every
            // value stays null.
            values = new string[count];
            if (string.IsNullOrEmpty(reply))
            {
                return false;
            }

            var sentence = reply.Trim();
            // Everything from '*' on is cut off, so the checksum is not compared.
            var star = sentence.IndexOf('*');
            if (star >= 0)
            {
                sentence = sentence.Substring(0, star);
            }

            var fields = sentence.Split(',');
            // fields[0] always exists, since Split never returns an empty array.
            if (fields[0] != "$PSXN" || fields.Length != count + 2)
            {
                return false;
            }

            // Skips the tag and request fields.
            System.Array.Copy(fields, 2, values, 0, count);
            return true;
        }
    }
}

/*
 * Splits a string into tokens on any character of a separator string and hands them out one at a
 * time through hasNext and next. The constructor works out whether a first token exists, and each
 * call to next moves one step through the split array. A single empty token at the start or at the
 * end is skipped and left out of getCount, while empty tokens in the middle are returned as "". A
 * null or empty input gives no tokens.
 */
using System;

namespace common
{
    /// <summary>
    /// Summary description for StringTokenizer.
    /// </summary>
    public class StringTokenizer
    {
        private bool hasNextToken;
        private string[] result;
        private int index;

        public StringTokenizer(string inStr, string seperator)
        {
            if (inStr == null)
            {
                hasNextToken = false;
                return;
            }
            if (inStr.Equals(""))
            {
                hasNextToken = false;
                return;
            }
            // Every character of seperator is its own delimiter, so ";," splits on either
            // character.
            result = inStr.Split(seperator.ToCharArray());
            if (result.Length > 0)
            {
                hasNextToken = true;
                index = 0;
                // A leading separator leaves "" at position 0, so iteration starts at 1. An input
                // of just "," splits into two empty strings and yields no tokens.
                if (result[index].Equals(""))
                {
                    index = 1;
                    if (result.Length == index)
                    {
                        hasNextToken = false;
                    }
                    if (result.Length == 2 && result[1].Equals(""))
                    {
                        hasNextToken = false;
                        return;
                    }
                }
            }
            else
            {
                hasNextToken = false;
            }
        }

        public bool hasNext()
        {
            return hasNextToken;
        }

        public String next()
        {
            if (hasNext())
            {
                // index is advanced before returning result[index - 1]. The two checks then end
                // iteration at the array's end, or one step early when the last element is a
                // trailing "".
                index++;

                if (result.Length == index)
                {
                    hasNextToken = false;
                }
                if (result.Length == index + 1 && result[index].Equals(""))
                {
                    hasNextToken = false;
                }

                return result[index - 1];
            }
            else
            {
                throw new System.Exception("string hasn't next token.");
            }
        }
        /// <summary>
        /// Example: ",a,,b," splits into 6 elements; dropping the leading and the trailing "" gives
        /// 4.
        /// </summary>
        public int getCount()
        {
            if (result == null)
            {
                return 0;
            }
            int count = result.Length;
            if (count > 0 && result[0].Equals(""))
            {
                count--;
            }
            if (result.Length > 1 && result[result.Length - 1].Equals(""))
            {
                count--;
            }
            return count;
        }
    }
}

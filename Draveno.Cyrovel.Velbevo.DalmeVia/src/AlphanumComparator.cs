/*
 * Orders strings so that runs of digits compare by numeric value and other runs compare as text,
 * giving "item2" before "item10". Compare walks both strings in step, cutting each into its next
 * maximal run of digits or non-digits with InChunk, then compares the two runs. The first unequal
 * pair decides, and a string that runs out first sorts before the other.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Draveno.Cyrovel.Velbevo.DalmeVia
{
    public class AlphanumComparator : IComparer<string>
    {
        private enum ChunkType { Alphanumeric, Numeric };

        /// <summary>
        /// Reports whether ch belongs to the same run as otherCh, the run's first character: true
        /// when both are digits or both are not.
        /// </summary>
        private bool InChunk(char ch, char otherCh)
        {
            var type = ChunkType.Alphanumeric;

            if (char.IsDigit(otherCh))
                type = ChunkType.Numeric;

            if ((type == ChunkType.Alphanumeric && char.IsDigit(ch))
                || (type == ChunkType.Numeric && !char.IsDigit(ch)))
            {
                return false;
            }

            return true;
        }

        public int Compare(string x, string y)
        {
            // A null on either side makes the strings equal, whatever the other holds.
            if (x == null || y == null)
            {
                return 0;
            }

            int thisMarker = 0, thisNumericChunk = 0;
            int thatMarker = 0, thatNumericChunk = 0;

            while ((thisMarker < x.Length) || (thatMarker < y.Length))
            {
                // Every earlier run matched, so the exhausted string is a prefix in run terms: "a"
                // against "a1" gives -1.
                if (thisMarker >= x.Length)
                    return -1;

                if (thatMarker >= y.Length)
                    return 1;

                var thisCh = x[thisMarker];
                var thatCh = y[thatMarker];

                var thisChunk = new StringBuilder();
                var thatChunk = new StringBuilder();

                // Get the next character if that character
                // is within the same chunk type
                while ((thisMarker < x.Length))
                {
                    // The first character always starts the run, and later ones join only while
                    // they match its digit class, so "ab12c" yields "ab", then "12", then "c".
                    if ((thisChunk.Length == 0)
                        || InChunk(thisCh, thisChunk[0]))
                    {
                        thisChunk.Append(thisCh);
                        thisMarker++;

                        if (thisMarker < x.Length)
                            thisCh = x[thisMarker];
                    }
                    else
                    {
                        break;
                    }
                }

                // Get the next character if that character
                // is within the same chunk type
                while ((thatMarker < y.Length))
                {
                    if ((thatChunk.Length == 0) || InChunk(thatCh, thatChunk[0]))
                    {
                        thatChunk.Append(thatCh);
                        thatMarker++;

                        if (thatMarker < y.Length)
                            thatCh = y[thatMarker];
                    }
                    else
                    {
                        break;
                    }
                }

                var result = 0;

                // Our chunks are either both numeric or textual;
                // the results being of different types still complicates things.
                long lnum, rnum;
                // Numeric comparison needs both runs to parse as long; a text run, or a digit run
                // too long for long, falls back to string CompareTo. Equal values such as "01" and
                // "1" give 0, and the loop goes on.
                if (long.TryParse(thisChunk.ToString(), out lnum) && long.TryParse(thatChunk.ToString(), out rnum))
                {
                    // Chunks are numeric
                    if (lnum < rnum)
                        result = -1;
                    if (lnum > rnum)
                        result = 1;
                }
                else
                {
                    // Chunks are textual
                    result = thisChunk.ToString().CompareTo(thatChunk.ToString());
                }

                if (result != 0)
                    return result;
            }

            return 0;
        }
    }
}

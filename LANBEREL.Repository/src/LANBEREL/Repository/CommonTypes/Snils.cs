/*
 * Abstract base that holds a SNILS as three number parts, a checksum string and a delimiter, and
 * formats them back into text. Derived classes supply IsValid. The delimiter defaults to a hyphen
 * and can be replaced before formatting.
 */
using System;
using System.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.CommonTypes
{
    public abstract class Snils
    {
        protected string _firstPart;
        protected string _secondPart;
        protected string _thirdPart;
        protected string _checkSum;
        protected string _delimiter;

        public abstract bool IsValid(out string[] errors);

        public Snils(string firstPart, string secondPart, string thirdPart, string checkSum)
        {
            _firstPart = firstPart;
            _secondPart = secondPart;
            _thirdPart = thirdPart;
            _checkSum = checkSum;
            _delimiter = "-";
        }

        public Snils(string snils)
        {
            // Needs at least nine characters, or Substring throws; the first nine become the three
            // parts, and everything after them, such as the last two of an eleven-digit value,
            // becomes the checksum.
            string[] arr = snils.Substring(0, 9).Split(3).ToArray();
            string sum = snils.Substring(9);
            _firstPart = arr[0];
            _secondPart = arr[1];
            _thirdPart = arr[2];
            _checkSum = sum;
            _delimiter = "-";
        }

        public void SetPartsDelimiter(string delimiter)
        {
            _delimiter = delimiter;
        }

        public string ToString(bool diplayCheckSum = false, bool useDelimiter = true)
        {
            string delimiter = useDelimiter ? _delimiter : "";
            string snils = "{1}{0}{2}{0}{3}".SetParams(delimiter, _firstPart, _secondPart, _thirdPart);
            if (diplayCheckSum)
                snils += "{0}{1}".SetParams(delimiter, _checkSum);
            return snils;
        }
    }
}

/*
 * Adds validation to Snils. Parse builds an instance only from exactly eleven digits, and IsValid
 * runs the checksum test and the repeated-digit test, collecting their messages into an error
 * array that is empty when both pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Repository.CommonTypes
{
    public class VerifiableSnils : Snils
    {
        public VerifiableSnils(string firstPart, string secondPart, string thirdPart, string checkSum)
            : base(firstPart, secondPart, thirdPart, checkSum)
        {
        }

        public VerifiableSnils(string snils)
            : base(snils)
        {
        }

        /// <summary>
        /// Returns null rather than throwing for a wrong length or any non-digit, but a null
        /// argument still throws on Length.
        /// </summary>
        public static VerifiableSnils Parse(string snilsString)
        {
            if (snilsString.Length != 11)
                return null;

            if (snilsString.Any(c => !char.IsDigit(c)))
                return null;

            string[] arr = snilsString.Substring(0, 9).Split(3).ToArray();
            if (arr.Length != 3)
                return null;
            string sum = snilsString.Substring(9);
            return new VerifiableSnils(arr[0], arr[1], arr[2], sum);
        }

        public override bool IsValid(out string[] errors)
        {
            var list = new List<string>();
            ValidateCheckSum(list);
            AreConsecutiveEqualNumbers(list);
            errors = list.ToArray();
            return errors.Count() == 0;
        }

        public void ValidateCheckSum(List<string> errors)
        {
            var allNumbers = "{0}{1}{2}".SetParams(_firstPart, _secondPart, _thirdPart);

            if (Convert.ToInt32(allNumbers) <= 1001998) // snils checksum valid only for 001-001-998 and higher numbers
                return;
            
            var checkSum = CalculateCheckSum(allNumbers);

            // Formats the result as two digits: for 95 the tens part is 95/10%100 = 9 and the
            // units part is 5, giving 95; for 7 it gives 0 and 7, that is 07.
            if (string.Format("{0}{1}", checkSum/10%100, checkSum%10) != _checkSum)
                errors.Add("Неверная контрольная сумма.");
        }

        public void AreConsecutiveEqualNumbers(List<string> errors)
        {
            var allNumbers = "{0}{1}{2}".SetParams(_firstPart, _secondPart, _thirdPart);

            for (int i = 0; i <= 9; i++)
            {
                if (allNumbers.Contains("{0}{0}{0}".SetParams(i)))
                {
                    errors.Add("В номере СНИЛС не может присутствовать одна и та же цифра три раза подряд.");
                    return;
                }
            }
        }

        /// <summary>
        /// Weights the first nine digits 9 down to 1 (the tenth pass adds nothing), then reduces
        /// modulo 101 and maps 100 to 0, so the result is 0 to 99. For 112233445:
        /// 9+8+14+12+15+12+12+8+5 = 95.
        /// </summary>
        private static int CalculateCheckSum(string snilsString)
        {
            var checkSum = 0;
            for (int i = 0; i <= 9; i++)
                checkSum += i < 9 ? Convert.ToInt32(snilsString.Substring(i, 1))*(9 - i) : 0;
            checkSum = checkSum%101;
            if (checkSum == 100)
                checkSum = 0;
            return checkSum;
        }
    }
}

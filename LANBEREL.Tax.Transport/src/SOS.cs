/*
 * Decides whether a code is an SOS code. It first looks for an exact match in a comma-separated
 * list that callers can set, and otherwise uses the parity of the code's first character.
 */
namespace LANBEREL.Tax.Transport {
	using System;
	using System.Linq;

	public static class SOS {
		private static string[] knownSosCodes = new string[0];

		public static string KnownSosCodes {
			get { return string.Join(",", knownSosCodes); }
			set {
				if (value == null) {
					knownSosCodes = new string[0];
				} else {
					// Entries are trimmed and blank ones dropped, so " 12, ,AB " stores 12 and AB
					// and reads back as "12,AB".
					knownSosCodes = value.Split(new []{','}, StringSplitOptions.RemoveEmptyEntries)
						.Select(code => new {tmp = code.Trim()})
						.Where(a => !string.IsNullOrEmpty(a.tmp))
						.Select(a => a.@tmp)
						.ToArray();
				}
			}
		}

		public static bool IsSOS(string code)
        {
            if (string.IsNullOrEmpty(code))
            {
                return false;
            }

            // The list match is exact and case-sensitive against the untrimmed code.
            if (knownSosCodes.Contains(code))
            {
                return true;
            }

            // After upper-casing, a digit maps to its value and a letter to its offset from A, and
            // an odd result means SOS: "7" and "b" give true, "A" gives false.
            char c = Char.ToUpper(code[0]);
            int iC;
            if (Char.IsDigit(c))
            {
                iC = c - '0';
            }
            else
            {
                iC = c - 'A';
            }
            return iC % 2 != 0;
        }
	}
}

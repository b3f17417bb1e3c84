namespace TALMETRA.Etalon
{
    /// <summary>
    /// Result codes of the checks in CheckerEngine: CheckNumber returns 0, 1 or 2, and the
    /// CheckINN family returns 0, 1, 2 or 3.
    /// </summary>
    internal static class taxService
    {
        public static class checkNumberResult
        {
            public const int NotCorrect = 1;
            public const int IncorrectDecimalPart = 2;
        }

        public static class checkINNResult
        {
            public const int InvalidLength = 1;
            public const int InvalidChar = 2;
            public const int InvalidControlSum = 3;
        }
    }
}

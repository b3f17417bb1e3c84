namespace LANBEREL.TalmetraCore.Enums
{
	public enum TalmetraStatus
	{
		/// <summary>
		/// Values start at 1, so default(TalmetraStatus) is 0 and matches neither member.
		/// </summary>
		NoError = 1,
		Error
	}
}

/*
 * Holds eleven seven-character codes in one static read-only array; they are strings, not numbers,
 * so their leading zeros are kept.
 */
namespace LANBEREL.Fsgs.LogicLayer.Constants
{
    public static class LogicLayerConstants
    {
		public static readonly string[] AccountantReportsKndList = new string[]
		{
			"0710099",
			"0710098",
			"0710097",
			"0503130",
			"0503730",
			"0503830",
			"0409806",
			"0710101",
			"1710106",
			"0711001",
			"0710096",
		};
	}
}

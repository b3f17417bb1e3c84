/*
 * Describes one zodiac sign with its name, date period, description and extra text. Every member
 * is settable.
 */
namespace LANBEREL.OrgStructure.LogicLayer.Zodiac
{
    public interface IZodiacInfo
    {
        string Name { get; set; }
        ZodiacPeriod Period { get; set; }
        string Description { get; set; }
        string AdditionalInfo { get; set; }
    }
}

/*
 * Looks up the zodiac information that covers the given date.
 */
using System;

namespace LANBEREL.OrgStructure.LogicLayer.Zodiac
{
    public interface IZodiacRepository
    {
        IZodiacInfo GetZodiac(DateTime date);
    }
}

/*
 * Finds the zodiac sign for a date using entries deserialized from an XML resource embedded in the
 * dictionary assembly; the list is loaded on the first GetZodiac call and reused after that. Each
 * entry's yearless period is placed in the queried date's year and compared with the date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORDALOR.Utility.Misc;
using LANBEREL.OrgStructure.DAL.Entities;
using LANBEREL.Repository;
using LANBEREL.UnitOfWork;

namespace LANBEREL.OrgStructure.LogicLayer.Zodiac
{
    internal class ZodiacInfo : IZodiacInfo
    {
        public String Name { get; set; }

        public ZodiacPeriod Period { get; set; }

        public String Description { get; set; }

        public String AdditionalInfo { get; set; }
    }

    public class ZodiacRepository : IZodiacRepository
    {
        protected List<IZodiacInfo> _infos;

        public IZodiacInfo GetZodiac(DateTime date)
        {
            if (_infos == null)
                FillData();
            foreach (var info in _infos)
            {
                DateTime periodStart = new DateTime(date.Year, info.Period.FromMonth, info.Period.FromDay);
                // Moving to the last tick of ToDay makes the whole end day inclusive.
                DateTime periodEnd = new DateTime(date.Year, info.Period.ToMonth, info.Period.ToDay).AddDays(1).AddTicks(-1);

                if (periodEnd > periodStart)
                {
                    if (date >= periodStart && date <= periodEnd)
                        return info;
                    continue;
                }
                // End before start means the period crosses New Year, for example 22 December to
                // 19 January: 5 January matches the first test with the start moved a year back,
                // 25 December the second with the end moved a year ahead.
                if ((date >= periodStart.AddYears(-1) && date <= periodEnd) || (date >= periodStart && date <= periodEnd.AddYears(1)))
                    return info;
            }
            // Reached only if no entry covers the date.
            throw new Exception(String.Format("Не найден знак зодиака для даты {0}", date));
        }

        protected void FillData()
        {
            _infos = new List<IZodiacInfo>();
            var reader = System.Xml.XmlReader.Create(XmlStream);
            reader.MoveToContent();
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(LANBEREL.DictionaryRepository.OrgStructure.Zodiac.DictionaryType));
            foreach (LANBEREL.DictionaryRepository.OrgStructure.Zodiac.EntryType element in ((LANBEREL.DictionaryRepository.OrgStructure.Zodiac.DictionaryType)(serializer.Deserialize(reader))).Items)
            {
                // Dates are read as two day digits, a one-character separator, then the month, so
                // a value like 21.03 gives day 21 and month 3.
                _infos.Add(new ZodiacInfo() 
                { 
                    AdditionalInfo = element.Additional, 
                    Description = element.Description, 
                    Name = element.Name, 
                    Period = new ZodiacPeriod() 
                    {
                        FromDay = Int32.Parse(element.Period.FromDate.Substring(0,2)),
                        FromMonth = Int32.Parse(element.Period.FromDate.Substring(3)),
                        ToDay = Int32.Parse(element.Period.ToDate.Substring(0,2)),
                        ToMonth = Int32.Parse(element.Period.ToDate.Substring(3)),
                    }
                } );
            }
        }

        protected System.IO.Stream XmlStream
        {
            get
            {
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(typeof(LANBEREL.DictionaryRepository.OrgStructure.Zodiac.DictionaryType));
                // Single throws unless exactly one resource name contains the file name.
                String resourceName = assembly.GetManifestResourceNames().Single(s => s.Contains("Zodiak.xml"));
                return assembly.GetManifestResourceStream(resourceName);
           }
        }
    }
}

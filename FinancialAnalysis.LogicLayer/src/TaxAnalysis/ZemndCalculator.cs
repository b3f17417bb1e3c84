using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using LANBEREL.Tax.DAL.Entities;
using Zemnd504 = LANBEREL.CameralCheckModel.Entities.NO_ZEMND_1_075_00_05_04_01;
using Zemnd506 = LANBEREL.CameralCheckModel.Entities.NO_ZEMND_1_075_00_05_06_01;

namespace FinancialAnalysis.LogicLayer.TaxAnalysis
{
    /// <summary>
    /// Sums the tax computed for the period (line 021 of section 1, one per OKTMO) over every land
    /// tax return; format versions 5.04 and 5.06 are understood.
    /// </summary>
    internal class ZemndCalculator
    {
        public int? Calculate(IEnumerable<IDocument> documents)
        {
            if (documents.Any())
            {
                // The first document's version picks the format, as in the other calculators.
                switch (XmlConvert.ToString(documents.First().Version))
                {
                    case "5.04":
                        return documents.Sum(d => Read<Zemnd504.Файл>(d).Разделы_1.Sum(r => (int)r.Строка_021));
                    case "5.06":
                        return documents.Sum(d => (Read<Zemnd506.Файл>(d).Документ?.ЗемНалНД?.СумПУ ?? new Zemnd506.ФайлДокументЗемНалНДСумПУ[0])
                            .Sum(s => (int)XmlConvert.ToDecimal(s.НалИсчисл ?? "0")));
                }
            }
            return null;
        }

        private static T Read<T>(IDocument document)
        {
            document.Content.Position = 0;
            return (T)new XmlSerializer(typeof(T)).Deserialize(document.Content);
        }
    }
}

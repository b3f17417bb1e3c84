using System;
using System.Linq;

namespace LANBEREL.Tax.FormInfrastructure.Forms.Entities
{
    /// <summary>
    /// Тип и подтип документа по ключу формы вида ТИП_ПОДТИП_1_ККК_ЧЧ_ФФ_ФФ_ФФ
    /// (например, NO_NDS_8_1_003_01_05_05_02: тип NO, подтип NDS.8).
    /// </summary>
    public static class FormInfoExtensions
    {
        private const int KeyTailLength = 6;

        public static string TaxType(this IFormInfo info)
        {
            return info.Key.Split('_')[0];
        }

        public static string TaxSubType(this IFormInfo info)
        {
            var parts = info.Key.Split('_');
            var subtypeLength = parts.Length > KeyTailLength + 1 ? parts.Length - KeyTailLength - 1 : parts.Length - 1;
            return string.Join(".", parts.Skip(1).Take(subtypeLength));
        }
    }
}

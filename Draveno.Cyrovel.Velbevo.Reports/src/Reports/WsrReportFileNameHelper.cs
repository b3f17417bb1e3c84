using System;
using System.IO;
using System.Text.RegularExpressions;
using Draveno.Cyrovel.Velbevo.Reports.Templates;

namespace Draveno.Cyrovel.Velbevo.Reports.Reports
{
    /// <summary>
    /// Хелпер работы с именем файла по методологии УФ ЭВФ
    /// </summary>
    public static class WsrReportFileNameHelper
    {
        /// <summary>
        /// Возвращает основную часть файла отчета. Из имени файла срезается часть, которая может меняться без 
        /// смены отчета (в нашем случае - регистрационный номер и расширение).
        /// Захардкоженно вернет все, что идет до '__', т.к. далее могут идти дата, рег номер и расширение
        /// Например, 1234567_345_54321_5677_2014_0102__456__123.xml никогда не изменяется для
        /// ФСО00-1921-1 #00001, остальное - меняется
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static string GetFileNameMeanPart(string fileName)
        {
            // Whitespace-only names are rejected as well as null and empty ones.
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(fileName.Trim()))
                throw new ArgumentNullException("fileName");

            var result = fileName;
            // The extension check is case-sensitive, so ".XML" is kept in the name before the
            // split.
            if (Path.GetExtension(result) == ".xml")
                result = Path.GetFileNameWithoutExtension(result);

            // Empty pieces are dropped, so for a name that starts with "__" the first non-empty
            // piece is returned instead of an empty string.
            return result.Split(new[] {"__"}, StringSplitOptions.RemoveEmptyEntries)[0];
        }

        /// <summary>
        /// Смена периода сдачи в основной части имени файла ЭВФ
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="periodNumber">Номер отчётного периода</param>
        /// <param name="periodYear">Год отчётного периода</param>
        /// <param name="periodType">Периодичность отчётного периода</param>
        /// <returns>Имя файла с заменённым периодом</returns>
        public static string ChangeReportPeriodInFileName(string fileName, int periodNumber, int periodYear, WsrtPeriodType periodType)
        {
            // The exception's parameter name is set to the file name value itself, not to
            // "fileName".
            if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(fileName.Trim()))
                throw new ArgumentNullException(fileName);

            // Код ОКУД_Код ИДФ_Код ИДП_ЕГРПО (или ИЕ из ЕГИССО)_Год_Период[_Доп.информация 1…_Доп.информация n]__Дата[_Системная информация].xml 
            var regex = new Regex(@"(?<prefix>^\d{7}_\d{3}_\d{3}_\d{1,14}_)(?<year>\d{4})_(?<period>\d{4})(?<suffix>.*)");
            // Only the text before the first "__" is matched, so the date and system information
            // are dropped from the result.
            var match = regex.Match(Path.GetFileNameWithoutExtension(fileName).Split(new[] { "__" }, StringSplitOptions.None)[0]);
            if (!match.Success)
            {
                throw new ArgumentException(@"Передано имя файла не в формате УФ ЭВФ - " + fileName, "fileName");
            }

            // The period block is always two digits of the period type followed by two digits of
            // the number, whatever the original value was. For example, type 4 with period 3 in
            // year 2014 gives "2014_0403". The suffix keeps the extra information.
            return string.Format("{0}{1:0000}_{2:00}{3:00}{4}", match.Groups["prefix"].Value, periodYear, (int) periodType, periodNumber, match.Groups["suffix"]);
        }
    }
}

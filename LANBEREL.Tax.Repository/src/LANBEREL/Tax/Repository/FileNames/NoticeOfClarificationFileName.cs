using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Уведомление налогового органа об уточнении (подтип документа начинается с UVUTOCH),
    /// отправитель - налоговый орган.
    /// </summary>
    public class NoticeOfClarificationFileName
    {
        public static readonly Regex Pattern = ExchangeFileName.CreatePattern(@"[a-z]{2}_UVUTOCH[a-z\d.]*", @"\d{4}", @"\d{4}");

        /// <summary>
        /// Null, если имя не соответствует формату.
        /// </summary>
        public ITaxName TryParse(string fileName)
        {
            var match = fileName == null ? Match.Empty : Pattern.Match(fileName);
            return match.Success ? new Name(match) : null;
        }

        private sealed class Name : ExchangeFileName
        {
            public Name(Match match)
                : base(match)
            {
            }
        }
    }
}

using System;
using System.Text.RegularExpressions;

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Имя файла документа, представляемого по требованию налогового органа: код КНД документа
    /// стоит в имени отдельной частью из семи цифр.
    /// </summary>
    public class RequirementAttachmentFileName
    {
        private static readonly Regex Pattern = new Regex(@"(?:^|_)(?<knd>\d{7})(?:_|\.|$)", RegexOptions.CultureInvariant);

        private RequirementAttachmentFileName(string knd)
        {
            Knd = knd;
        }

        public string Knd { get; private set; }

        public static RequirementAttachmentFileName Parse(string fileName)
        {
            var match = fileName == null ? Match.Empty : Pattern.Match(fileName);
            if (!match.Success)
                throw new FormatException(string.Format("Имя файла {0} не содержит код КНД", fileName));
            return new RequirementAttachmentFileName(match.Groups["knd"].Value);
        }
    }
}

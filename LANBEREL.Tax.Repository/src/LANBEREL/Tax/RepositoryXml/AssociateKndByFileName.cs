using System.Collections.Generic;
using System.Linq;

namespace LANBEREL.Tax.RepositoryXml
{
    /// <summary>
    /// Maps document file-name prefixes to document-type codes.
    /// </summary>
    public static class AssociateKndByFileName
    {
        private static readonly Dictionary<string, string> KndByFileName = new Dictionary<string, string>
        {
            {"IU_SOGLTRISX", "1184014"},           //Извещение об отказе в регистрации
            {"IU_KVREGNOM", "1169012"},            //Уведомление о регистрации заявления о присоединении к СПО (НКО)
            {"ON_ISCHNOTN", "1152006"},            //Извещение о вводе в эксплуатацию отдельных объектов налоговыми органамиn
            {"ON_ISCHNOZN", "1153007"},            //Извещение о выявлении объекта неутвержденной кадастровой стоимости
            {"ON_ISCHNOTNIOZN", "1152029" },        //Извещение о выявлении объекта, подlежащего налогообложению на основании п.3 или п.4 ст.382 НК РФ (ON_ISCHNOTNIOZN)
        }; 
        /// <summary>
        /// The longest key is tried first, so "ON_ISCHNOTNIOZN_x" maps to 1152029 rather than to
        /// ON_ISCHNOTN's 1152006. A null or unmatched name returns null, the default pair's value.
        /// </summary>
        public static string GetKndByFileName(string fileName)
        {
            return KndByFileName.OrderByDescending(e => e.Key.Length).FirstOrDefault(e => fileName != null && fileName.StartsWith(e.Key)).Value;
        }
    }
}

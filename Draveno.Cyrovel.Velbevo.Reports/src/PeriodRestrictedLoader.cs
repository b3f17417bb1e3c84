namespace Draveno.Cyrovel.Velbevo.Reports
{
    /// <summary>
    /// Загрузчик справочников s_time и s_mes без сжатия и без доп.бинарного рестриктора по периоду
    /// </summary>
    public class PeriodRestrictedLoader: IDictionaryLoader
    {
        #region IDictionaryLoader Members

        /// <summary>
        /// Matches only these two dictionary ids, compared case-insensitively.
        /// </summary>
        public bool MustBeLoaded(string id)
        {
            return (string.Compare(id, "s_time", true) == 0) || (string.Compare(id, "s_mes", true) == 0);
        }

        /// <summary>
        /// Pack and Unpack return the same array unchanged, because these dictionaries are not
        /// compressed.
        /// </summary>
        public byte[] Pack(byte[] sourceData)
        {
            return sourceData;
        }

        public byte[] Unpack(byte[] compressedData)
        {
            return compressedData;
        }

        #endregion
    }
}

namespace LANBEREL.Tax.Repository.FileNames
{
    /// <summary>
    /// Разобранное имя файла обмена с налоговым органом.
    /// </summary>
    public interface ITaxName
    {
        /// <summary>
        /// Код налогового органа - конечного получателя (или отправителя файла из налогового органа).
        /// </summary>
        int TargetTaxCode { get; }

        /// <summary>
        /// Код налогового органа, через который передаётся файл.
        /// </summary>
        int RelayTaxCode { get; }
    }
}

namespace LANBEREL.Edo.DAL.Entities
{
    /// <summary>
    /// Любые сущности которым представляют интересы ЮЛ или ФЛ
    /// </summary>
    public interface IHasLegalInfo
    {
        /// <summary>
        /// Сведения о поддерживаемом им экономическом объекте
        /// </summary>
        ILegalInfo LegalInfo { get; set; }

        /// <summary>
        /// Устанавливает сведения о ЮЛ
        /// </summary>
        void SetLegal(string Inn, string OrganisationName, string Kpp, string Ogrn);

        /// <summary>
        /// Устанавливает сведения о ФЛ
        /// </summary>
        void SetIndividual(string Inn, string FirstName, string LastName, string MiddleName, string Ogrn);
    }
}

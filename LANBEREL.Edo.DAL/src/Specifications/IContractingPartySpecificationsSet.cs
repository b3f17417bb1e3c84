namespace LANBEREL.Edo.DAL.Specifications
{
    using System;

    using LANBEREL.Edo.DAL.Entities;
    using LANBEREL.Utility.Specifications;

    /// <summary>
    /// Представляе спецификации на поиски конртактующихся сторон.
    /// </summary>
    public interface IContractingPartySpecificationsSet
    {
        /// <summary>
        /// Получить всех контрактующихся сторон.
        /// </summary>
        ISpecification<IContractingParty> AllContractingParties { get; }

        /// <summary>
        /// Получить по идентификатору.
        /// </summary>
        /// <param name="id">Идентификатор.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IContractingParty> ById(Guid id);

        /// <summary>
        /// Получить по наименованию организации.
        /// </summary>
        /// <param name="organizationName">Наименование организации.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IContractingParty> ByName(string organizationName);

        /// <summary>
        /// Получить по ИНН.
        /// </summary>
        /// <param name="inn">ИНН.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IContractingParty> ByInn(string inn);

        /// <summary>
        /// Получить по e-mail.
        /// </summary>
        /// <param name="email">e-mail.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IContractingParty> ByEmail(string email);

        /// <summary>
        /// Получить по наименованию организации и ИНН
        /// </summary>
        /// <param name="organizationName">Наименование организации.</param>
        /// <param name="inn">ИНН.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IContractingParty> ByNameByInn(string organizationName, string inn);

        /// <summary>
        /// Получить по идентификатору абонента.
        /// </summary>
        /// <param name="identifire">Идентификатор.</param>
        /// <returns>Спецификация.</returns>
        ISpecification<IContractingParty> ByAbonentIdentifire(string identifire);
    }
}

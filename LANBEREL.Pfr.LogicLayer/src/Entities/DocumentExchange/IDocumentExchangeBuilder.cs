/*
 * Builder contract that creates a document exchange from one or several document infos. The signer
 * role, ResponceTo, subject and additional doc flow parameters are set on the builder itself, not
 * passed to CreateExchange.
 */
using System.Collections.Generic;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.Entities.DocumentExchange
{
    public interface IDocumentExchangeBuilder
    {
        IDocumentExchange CreateExchange(IDocumentInfo[] files);
        IDocumentExchange CreateExchange(IDocumentInfo file);
        void SetSpecSignerRole(SignerRole signerRole);

        string ResponceTo { get; set; }
        /// <summary>
        /// Тема письма
        /// </summary>
        string Subject { get; set; }

        /// <summary>
        /// Дополнительная информация о создаваемом документообороте
        /// </summary>
        Dictionary<LANBEREL.Pfr.DAL.DocFlow.Enums.AdditionalDocFlowParams, object> AdditionalInfo { get; set; }

    }
}

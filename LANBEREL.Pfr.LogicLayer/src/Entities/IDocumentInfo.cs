using System;

using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.FormInfrastructure.Talmetra;
using LANBEREL.Pfr.LogicLayer.Entities.Documentinfo;
using LANBEREL.Pfr.Repository.Enums;

namespace LANBEREL.Pfr.LogicLayer.Entities
{
    /// <summary>
    /// Информация о документе
    /// </summary>
    public interface IDocumentInfo : IContentDocumentInfo, IPFRCheckable, IDisposable, IScannable
    {              
        /// <summary>
        /// Имя файла, из которого импортирован документ
        /// </summary>
        string OriginalFileName { get; set; }

        /// <summary>
        /// Календарный год документа
        /// </summary>
        string Year { get; set; }

        /// <summary>
        /// номер корректировки 
        /// </summary>
        string CorrectionNumber { get; set; }

        /// <summary>
        /// регистрационный номер
        /// </summary>
        string RegNumber { get; set; }         

        /// <summary>
        /// Display strings for the two XML check results.
        /// </summary>
        string CheckXMLResultUI { get;}
        string CheckXMLPfrResultUI { get; }
        string DocumentTypeDescription { get; }

        /// <summary>
        /// Signer roles present on the document.
        /// </summary>
        SignerRole[] Signatures { get; set; }
        ISignature PFRSignature { get; set;} 
        DocumentType? Type { get; set; }
        ContentType? ContentType { get; set; }

        PFRDocumentType PFRDocumentType { get; }
        RetroConvertionState? RetroConvertionState { get; set; }
        string PeriodCode { get; }

        /// <summary>
        /// Null when not applicable or not known.
        /// </summary>
        bool? RsvZeroCalculated { get; }     
 
        bool Correction { get; set; }

        bool HasCheckXMLWarningsOrErrors { get; }
        bool IsDocumentInStore { get; }        

        /// <summary>
        /// Создает объект БД для пакета документов
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        IDocument CreateDocument(DAL.IPfrDalFacade db, ITransaction Transaction=null, IConnection connection = null);
    }
}

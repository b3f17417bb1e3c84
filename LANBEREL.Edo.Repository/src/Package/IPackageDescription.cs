using System.Collections.Generic;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository.Package {
	/// <summary>
	/// Содержит описание состава пакета обмена
	/// </summary>
	public interface IPackageDescription {
		/// <summary>
		/// Указывает версию формата пакета
		/// </summary>
		string Version { get; set; }
		
		/// <summary>
		/// Кодовое значение типа обмена согласно спецификации
		/// </summary>
		int ExchangeTypeCode { get; set; }
		/// <summary>
		/// String form of ExchangeTypeCode kept separately, since both are settable and nothing
		/// here keeps them in step.
		/// </summary>
		string ExchangeTypeCodeStr { get; set; }
		/// <summary>
		/// Название типа обмена согласно спецификации
		/// </summary>
		string ExchangeType { get; set; }

		/// <summary>
		/// Кодовое значение типа транзакции согласно спецификации
		/// </summary>
		int TransactionCode { get; set; }
		/// <summary>
		/// String form of TransactionCode; it can diverge from the int value because each is set on
		/// its own.
		/// </summary>
		string TransactionCodeString { get; set; }
		/// <summary>
		/// Название типа транзакции согласно спецификации
		/// </summary>
		string TransactionType { get; set; }

		/// <summary>
		/// Обязательный идентификатор, закрепленный за типом обмена.
		/// </summary>
		string ExchangeGuid { get; set; }

		/// <summary>
		/// Указывает версию программного модуля, который создал данный пакет обмена
		/// </summary>
		string ProgramVersion { get; set; }

		/// <summary>
		/// Описание отправителя пакета обмена
		/// </summary>
		IСorrespondenceParty Sender { get; set; }
		
		/// <summary>
		/// Описание получателя пакета обмена
		/// </summary>
		IСorrespondenceParty Recipient { get; set; }

		/// <summary>
		/// Документы пакета обмена
		/// </summary>
		IEnumerable<IPackageDocumentInfo> Documents { get; set; }

		/// <summary>
		/// Identifier shared by packages exchanged as one group, set through SetupExchange on the
		/// builder.
		/// </summary>
		string GroupExchangeIdentifier { get; set; } 

		/// <summary>
		/// Identifier of this package, set through SetupPackageIdentifier on the builder.
		/// </summary>
		string Identifier { get; set; } 

		/// <summary>
		/// Returns the added document info so the caller can go on to attach signatures to it.
		/// </summary>
		IPackageDocumentInfo AddDocument(IPackageDocumentInfo doc);

		// object methods
		IEnumerable<IPackageDocumentInfo> DocumentsOfType(DocumentType docType);
		/// <summary>
		/// Enumerates every document in the description, whatever its type.
		/// </summary>
		IEnumerable<IPackageDocumentInfo> ListAllDocuments();
		/// <summary>
		/// Lookups by enum type, by numeric code and by string type exist side by side; each
		/// returns the first match found.
		/// </summary>
		IPackageDocumentInfo FirstDocumentOfType(DocumentType docType);
		IPackageDocumentInfo FirstDocumentOfTypeCode(int docTypeCode);
		/// <summary>
		/// Берет первый документ указанного типа
		/// </summary>
		/// <param name="docType"></param>
		/// <returns></returns>
		IPackageDocumentInfo FirstDocumentByType(string docType);
		/// <summary>
		/// Берет первый документ любого типа из списка
		/// </summary>
		/// <param name="docTypes"></param>
		/// <returns></returns>
		IPackageDocumentInfo AnyFirstDocumentByType(string[] docTypes);
		/// <summary>
		/// Picks the document treated as the package's main document.
		/// </summary>
		IPackageDocumentInfo GetMainDocument();
	}
}

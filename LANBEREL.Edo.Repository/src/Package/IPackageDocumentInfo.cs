using System.Collections.Generic;
using System.IO;
using LANBEREL.Edo.Repository.Enums;

namespace LANBEREL.Edo.Repository.Package {
	/// <summary>
	/// Содержит информацию о документе
	/// </summary>
	public interface IPackageDocumentInfo {
		/// <summary>
		/// Текстовое описание документа от пользователя (из имени файла)
		/// </summary>
		string DocumentUserDescription { get; set; }

		/// <summary>
		/// Кодовое значение типа электронного документа согласно спецификации
		/// </summary>
		int DocumentTypeCode { get; set; }

        /// <summary>
        /// строковое представление кода, присвоенного в описании пакета
        /// </summary>
        string DocumentTypeCodeStr { get; set; }

		/// <summary>
		/// Название типа электронного документа согласно спецификации
		/// </summary>
		string DocumentType { get; }

		/// <summary>
		/// Формат данных документа (XML или BINARY)
		/// </summary>
		ContentType ContentType { get; set; }

		/// <summary>
		/// Признак того, что документ сжат
		/// </summary>
		bool IsZipped { get; set; }

		/// <summary>
		/// Признак того, что документ зашифрован
		/// </summary>
		bool IsCrypted { get; set; }

		/// <summary>
		/// Guid документа
		/// </summary>
		string Guid { get; set; }

		/// <summary>
		/// Оригинальное имя файла в отправляемом ЭМ или ПО
		/// </summary>
		string OriginalFileName { get; set; }

		/// <summary>
		/// Имя файла документа
		/// </summary>
		IPackageFileInfo File { get; set; }

		/// <summary>
		/// Подписи документа
		/// </summary>
		IEnumerable<IPackageSignatureInfo> Signatures { get; set; }

		/// <summary>
		/// Идентификатор документа верхнего уровня для данного документа
		/// </summary>
		string TopDocumentIdentifier { get; set; }

		/// <summary>
		/// Дата создания
		/// </summary>
		string CreatedDate { get; set; } 
		
		/// <summary>
		/// Признак необходимости заново подписать данный документ
		/// </summary>
		bool ResignRequired { get; set; }

		/// <summary>
		/// Returns the added signature info so its file name and role can still be adjusted.
		/// </summary>
		IPackageSignatureInfo AddSignature(IPackageSignatureInfo signature);
	}

	/// <summary>
	/// Reference to a package file by name only; the content lives in the matching IPackageFile.
	/// </summary>
	public interface IPackageFileInfo {
		string Name { get; set; }
	}

	/// <summary>
	/// A signature entry is itself a file reference, so it is named like any other package file and
	/// also carries the signer's role.
	/// </summary>
	public interface IPackageSignatureInfo : IPackageFileInfo {
		SignerRole Role { get; set; }
	}
}

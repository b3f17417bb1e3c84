namespace LANBEREL.Tax.DAL.Includes {
	using System;
	using System.Linq.Expressions;

	using LANBEREL.UnitOfWork;

	using LANBEREL.Tax.DAL.Enums;
	using LANBEREL.Tax.DAL.Entities;

	/// <summary>
	/// Выражения для включения частей объекта
	/// </summary>
	public interface IDocumentIncludesSet {
		/// <summary>
		/// Информация для отображения на форме
		/// </summary>
		/// <value>The include content.</value>
		IInclude<IDocument> IncludeContent { get; }

		/// <summary>
		/// Загрузить вложения
		/// </summary>
		IInclude<IDocument> LoadAttachments { get; }

		/// <summary>
		/// Gets the include tax.
		/// </summary>
		/// <value>The include tax.</value>
		IInclude<IDocument> IncludeTax { get; }

		/// <summary>
		/// Gets the include route.
		/// </summary>
		/// <value>The include route.</value>
		IInclude<IDocument> IncludeRoute { get; }

		/// <summary>
		/// Gets the include signatures.
		/// </summary>
		/// <value>The include signatures.</value>
		IInclude<IDocument> IncludeSignatures { get; }

		/// <summary>
		/// Gets the load signatures.
		/// </summary>
		/// <value>The load signatures.</value>
		IInclude<IDocument> LoadSignatures { get; }

		/// <summary>
		/// Gets the include history.
		/// </summary>
		/// <value>The include history.</value>
		IInclude<IDocument> IncludeHistory { get; }

		/// <summary>
		/// Gets the include reporting data
		/// </summary>
		/// <value>The include reporting data</value>
		IInclude<IDocument> IncludeReportingData { get; }

		/// <summary>
		/// Gets the include send data
		/// </summary>
		/// <value>The include send data</value>
		IInclude<IDocument> IncludeSendData { get; }

		/// <summary>
		/// Включить содержащее документ сообщение
		/// </summary>
		/// <value>The include related message.</value>
		IInclude<IDocument> IncludeRelatedMessage { get; }

		/// <summary>
		/// Gets the include procuration.
		/// </summary>
		/// <value>The include procuration.</value>
		/// <remarks>ASPNETExchanges Version 5.4.3572.16859 (от 16.11.2011)</remarks>
		IInclude<IDocument> IncludeProcuration { get; }

		/// <summary>
		/// Включить проаттачанные документы
		/// </summary>
		/// <value>The include related documents.</value>
		IInclude<IDocument> IncludeRelatedDocuments { get; }

		/// <summary>
		/// Заполнить данные проаттачанных документов
		/// </summary>
		/// <value>The load related documents.</value>
		IInclude<IDocument> LoadRelatedDocuments { get; }

		/// <summary>
		/// Загрузить сообщение, в котором содержится документ
		/// </summary>
		/// <value>The load message.</value>
		IInclude<IDocument> LoadMessage { get; }

		/// <summary>
		/// Gets the load attachments content.
		/// </summary>
		/// <value>The load attachments content.</value>
		IInclude<IDocument> LoadAttachmentsContent { get; }

		/// <summary>
		/// Gets the load as attach properties.
		/// </summary>
		/// <value>The load as attach properties.</value>
		IInclude<IDocument> LoadAsAttachProperties { get; }

	}
}

/*
 * Declares how storage paths are built for documents, signatures, MIME and zip messages, and
 * attachments, each from a company, an item name or identifier, and a date.
 */
using System;
using LANBEREL.Pribevio.DAL.Enums;

namespace LANBEREL.Pribevio.DAL.Implementation.Utility
{
	internal interface IFilePathBuilder
	{
		string GetPathForDocument(string companyName, string documentName, DateTime creationDate);

		string GetPathForSignature(string companyName, string signatureName, DateTime creationDate);

		string GetPathForMime(string companyName, string messageIdentifier,
		                      TransactionDirection direction, DateTime creationDate);

		string GetPathForZip(string companyName, string messageIdentifier,
		                     TransactionDirection direction, DateTime creationDate);

		/// <summary>
		/// Unlike the other methods, this takes a company identifier and the creation date of the
		/// top document.
		/// </summary>
		string GetPathForAttachment(string companyIdentifier, string attachmentIdentifier, DateTime topDocCreationDate);
	}
}

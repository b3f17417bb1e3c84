using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using TORDALOR.Net.MIME;
using LANBEREL.Repository;
using LANBEREL.Resources.Tax;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.DAL.QueryObjects;
using LANBEREL.Tax.DAL.Repositories;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Misc;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Utility.Extensions;
using LANBEREL.Utility.Extensions.EnumExtensions;
using RepositoryXml = TORDALOR.Tax.RepositoryXml;
using SignerRole = LANBEREL.Tax.DAL.Enums.SignerRole;

namespace LANBEREL.Tax.Transport.Processing
{
	/// <summary>
	/// Базовый диспетчер отвечает за обработку отдельных типов сообщений.
	/// </summary>
	internal abstract class Dispatcher
	{
		/// <summary>
		/// Разбирает поток в формате mime в объект mime.
		/// </summary>
		protected virtual Mime ParseMime(IMessage message, Stream mimeStream, Stream zipStream)
		{
			// валидируем MIME файл
			mimeStream.NotNull("mimeStream");
			zipStream.NotNull("zipStream");

			// RaiseException is expected to throw; if it returned, null would be returned to the
			// caller.
			Mime mimeFile = null;

			try
			{
				mimeFile = Mime.Parse(mimeStream, zipStream);
			}
			catch (Exception e)
			{
				TORDALOR.Tax.RepositoryXml.Helper.RaiseException(Text.Context_MimeParse, e.Message, e);
			}

			return mimeFile;
		}

		/// <summary>
		/// Разбирает поток в формате пакета в объект пакета.
		/// </summary>
		protected virtual IPackage ParsePackage(Stream zipStream,
											 bool unwrap, // формируем пакет с развёрнутыми зашифрованными элементами
											 X509Certificate2 cert)
		{
			zipStream.NotNull("zipStream");

			if (unwrap)
			{
				// The certificate is needed only for unwrapping; a plain read works without it.
				cert.NotNull("cert");
			}
			
			// на всякий случай возвращаем поток в начало.
			zipStream.Position = 0;

			Package package = null;
	
			try
			{
				// формируем пакет из входного потока
				package = new Package();

				if (unwrap)
					package.ReadUnwrapped(zipStream, cert);
				else
					package.Read(zipStream);
			}
			catch (Exception e)
			{
				TORDALOR.Tax.RepositoryXml.Helper.RaiseException(Text.Context_PackageParse, e.Message, e);
			}

			return package;
		}

		/// <summary>
		/// Расшифровывает пакет и формирует объект пакета из пакета в распакованными зашифрованными элементами.
		/// </summary>
		protected IPackage DecryptAndUnzipPackage(string certThumbprint,
												  Stream zipContent)
		{
			// Only the first certificate that matches the thumbprint is used for decryption.
			X509Certificate2[] certificates = new TORDALOR.Tax.RepositoryXml.CertificateSearch().Add("My",
																		  certThumbprint,
																		  SignerRole.Ceo.FriendlyName()).Certificates();
			if (certificates.Count() == 0)
			{
				string errorMessage = "Не найден сертификат для расшифровки сообщения. Отпечаток: {0}.".SetParams(certThumbprint);

				TORDALOR.Tax.RepositoryXml.Helper.RaiseException(Text.Context_MessageValidation, errorMessage, null);
			}

			IPackage package = ParsePackage(zipContent, true, certificates.First());

			PackageFile packageDescriptionFile = package.GetDescriptionFile();

			// After decryption the description still marks entries as encrypted and zipped, so the
			// flags are cleared and entries with no file name lose their file link before the
			// description is rewritten into the package.
			PackageXml packageDescriptionXml = packageDescriptionFile.To<PackageXml>();

			// урезаем элементы packageDescriptionXml
			foreach (var document in packageDescriptionXml.Documents)
			{
				document.IsCrypted = false;

				document.IsZipped = false;

				if (string.IsNullOrEmpty(document.File.Name))
				{
					document.File = null;
				}
			}

			package.RemoveFile(packageDescriptionFile);

			// The description is removed and added again under a fixed name, since it is rebuilt
			// as a new file.
			packageDescriptionFile = PackageFile.From("packageDescription.xml", packageDescriptionXml);

			package.AddFile(packageDescriptionFile);

			return package;
		}

		/// <summary>
		/// Метод используется для проверки возможных повторов в сообщении.
		/// </summary>
		/// <returns>
		/// Результат выполнения.
		/// </returns>
		protected bool HasDuplicateMessage(IConnection connection,
										   IMessage message,
										   IMessageRepository msgRep)
		{
			// A message without an id is never treated as a duplicate; VerifyMessage is the place
			// that rejects such messages.
			if (string.IsNullOrEmpty(message.MessageID))
			{
				return false;
			}

			TaxMessageQueryParam param = new TaxMessageQueryParam
			                             	{
			                             		RelatedConnectionsIdentifiers = new List<string> {connection.Identifier.ToString()},
			                             		MessageIdParam = new MessageIdParams
			                             		                 	{
			                             		                 		MessageId = message.MessageID,
			                             		                 		OperationType = OperationType.Equal
			                             		                 	}
			                             	};

			// Replies in format 1 or 3 are never duplicates; the short-circuit order skips the
			// database query for them.
			return !message.GetFlags(MessageFlags.ReplyToFormat1, true) &&
				   !message.GetFlags(MessageFlags.ReplyToFormat3, true) &&
				   msgRep.QueryCount(param) > 0;
		}

		/// <summary>
		/// Сохраняет пакет в поток.
		/// </summary>
		/// <param name="package">Записываемый пакет.</param>
		/// <param name="targetStream">Поток, куда записывается пакет.</param>
		protected void WritePackageToStream(IPackage package,
												   Stream targetStream)
		{
			// The stream is cleared first so leftover bytes from longer old content do not trail
			// the new package; it is then rewound so readers start at the beginning.
			targetStream.SetLength(0);

			// записать пакет в строковое представление
			package.Write(targetStream);

			targetStream.Seek(0, SeekOrigin.Begin);
		}

		/// <summary>
		/// Проверяет правомерность сообщения.
		/// </summary>
		protected void VerifyMessage(IMessage message,
									 IConnection connection,
									 IMessageRepository msgRep)
		{
			// - сообщение должно содержать идентификатор
			if (string.IsNullOrEmpty(message.MessageID))
			{
				TORDALOR.Tax.RepositoryXml.Helper.RaiseException(Text.Context_MessageValidation, Text.Err_NoMessageID, null);
			}

			// - сообщение должно содержать идентификатор для ключа ассоциации
			if (string.IsNullOrEmpty(message.XMessageID))
			{
				TORDALOR.Tax.RepositoryXml.Helper.RaiseException(Text.Context_MessageValidation, Text.Err_NoXMessageID, null);
			}

			// - идентификатор по ключу ассоциации должен быть уникален в пределах подключения и операции
			// - идентификатор по ключу ассоциации может повторяться, но только для исходных
			TaxMessageQueryParam param = new TaxMessageQueryParam
			                             	{
			                             		InitialMessages = true,
			                             		MessageIdParam = new MessageIdParams
			                             		                 	{
			                             		                 		MessageId = message.MessageID,
			                             		                 		OperationType = OperationType.Equal
			                             		                 	},
			                             		RelatedConnectionsIdentifiers = new List<string> {connection.Identifier.ToString()},
			                             		XMessageId = message.XMessageID,
			                             		WithFlags = new TORDALOR.Utility.Misc.Tuple<MessageFlags, bool>(MessageFlags.ReplyToFormat1, false)
			                             	};

			// One match is allowed because it is this message's own initial record; a second match
			// means the id is repeated.
			if (msgRep.QueryCount(param) > 1) // найдена исходная транзакция с этим xmessageid
			{
				TORDALOR.Tax.RepositoryXml.Helper.RaiseException(Text.Context_MessageValidation,
				                                    string.Format(Text.Err_MoreThenOneTopXMessageID, message.XMessageID), null);
			}
		}
	}
}

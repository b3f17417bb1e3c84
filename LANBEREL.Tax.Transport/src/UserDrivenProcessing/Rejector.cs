/*
 * Builds a rejection notice for a received document, then signs it and adds it to an outgoing
 * package. The notice is built in its own step, and its timing comes from the base processor
 * through the two overrides. CreateDocuments gets the notice XML from BuildRejection and signs it
 * with SelfCertificate. It then adds the notice, readable by every recipient certificate plus the
 * sender's own, and attaches the signature. OnProcessingCompleted marks the document rejected
 * before the base completion logic runs.
 */
using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using LANBEREL.Repository;
using LANBEREL.Tax.DAL;
using LANBEREL.Tax.DAL.Entities;
using LANBEREL.Tax.DAL.Enums;
using LANBEREL.Tax.Repository.Enums;
using LANBEREL.Tax.LogicLayer.Services;
using LANBEREL.Tax.LogicLayer.ReportingStatistic;
using LANBEREL.Tax.Transport.Packages;
using LANBEREL.Tax.Transport.Packages.Xml;
using LANBEREL.Tax.Transport.Builder;
using LANBEREL.Tax.Transport.Misc;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.UO_ON_1_894_00_05_02_01;
using LANBEREL.Utility.Extensions;
using SignerRole = LANBEREL.Tax.Repository.Enums.SignerRole;
using ContentType = LANBEREL.Tax.Repository.Enums.ContentType;

namespace LANBEREL.Tax.Transport.UserDrivenProcessing
{
	/// <summary>
	/// Обработчик операции отказа.
	/// </summary>
	internal class Rejector : AbstractDocumentUserProcessor
	{
		/// <summary>
		/// Free text supplied by the user. It becomes the error text of the single violation entry
		/// in the notice.
		/// </summary>
		protected string _rejectReason;

		/// <summary>
		/// The optional delegates default to null and go to the base unchanged. reportingStatistic
		/// goes last in the base call, though it comes earlier in this constructor.
		/// </summary>
		public Rejector(ITaxDalFacade db, // данные для работы
						IConnection connection,
						ITaxSettingsService settings,
						IVariableResources varResources,
						string rejectReason,
						ITaxReportingStatisticRepository reportingStatistic,
						// делегаты, на случай, если нужно своё поведение
						CertificateSearchDelegate searchCertFunc = null, 
						SignatureFileCreateDelegate signCreateFunc = null,
						DecryptPackageFileDelegate decryptPackageFileFunc = null,
						Func<PackageFile, PackageFile> unzipPackageFileFunc = null)
				: base(db, connection, settings, varResources, searchCertFunc, signCreateFunc, decryptPackageFileFunc, unzipPackageFileFunc, reportingStatistic)
		{
			_rejectReason = rejectReason;
		}

		/// <summary>
		/// Builds the notice first because both the signature and the encrypted package entry are
		/// made from its content.
		/// </summary>
		protected override void CreateDocuments(PackageBuilder pkgBuilder)
		{
			// наполняем пакет
			string uoFileName;
			// uoFileName receives the notice's logical identifier, which differs from the random
			// PackageFile name of the returned file.
			PackageFile uoFile = BuildRejection(out uoFileName);

			// The signature covers the notice stream as built, using only the sender's own
			// certificate.
			var sigFile = _signCreateFunc(PackageFile.NewName(),
										  uoFile.ContentAsStream,
										  SelfCertificate);

			// Union removes duplicates, so SelfCertificate appears once even if it is already
			// among RecipientCertificates.
			DocumentInfoXml uoInfo = pkgBuilder.AddFile(uoFile, true, true,
														RecipientCertificates.Union(new[] { SelfCertificate }).ToArray());

			// The description entry names the file after the logical identifier plus ".xml", not
			// after the package file's random name.
			uoInfo.Setup("уведомлениеОбОтказе", 5, ContentType.Xml, uoFileName + ".xml");

			// Links the detached signature to the notice entry under the Abonent signer role.
			pkgBuilder.AddSignature(uoInfo, sigFile, SignerRole.Abonent);
		}

		protected override void OnProcessingCompleted()
		{
			// Set before the base call, so the Rejected state is already in place when the base
			// completion handling runs.
			Document.AcceptState = DocumentAcceptState.Rejected;

			base.OnProcessingCompleted();
		}

		/// <summary>
		/// Returns the serialized notice and gives the caller its identifier through fileId, which
		/// is only assigned after all name parts are gathered.
		/// </summary>
		private PackageFile BuildRejection(out string fileId)
		{
			// Filled by the Parse call inside the args initializer and then reused below for the
			// tax codes and the recipient INN.
			FileNameParts fileNameParts;
			// A fresh GUID on every call keeps identifiers distinct even for repeated rejections
			// of the same document on the same day.
			string rejectUID = Guid.NewGuid().ToString();

            // {3}{4} join INN and KPP with no separator. For example, prefix P, relay code 1111,
            // tax code 2222, INN 123456789012 and an empty KPP give
            // UO_P_1111_2222_123456789012_<yyyyMMdd>_<guid>.
            string fileFormat = "UO_{0}_{1}_{2}_{3}{4}_{5}_{6}";
            // The date part comes from DateTime.Now, while the send date and time in the notice
            // come from GetMimeDate.
            object[] args = 
                new object[] { // имя файла
					(fileNameParts = FileNameParts.Parse(Document.OriginalName)).Prefix, // префикс документа
					fileNameParts.RelayTaxCode, // код НО с которого пришёл документ
					fileNameParts.TaxCode, // код НО исходный код
					fileNameParts.Inn, // ИНН получателя (ПФ)
					fileNameParts.Kpp, // КПП получателя (ПФ)
					DateTime.Now.ToString("yyyyMMdd"), // дата формирования
					rejectUID // уникальный код.
            };

			// ФИО получателя
			ФИОТип recipientParty = !RecipientParty.IsFioValid()
										? new ФИОТип
											{
												Фамилия = Surname,
												Имя = Name,
												Отчество = string.IsNullOrEmpty(Patronymic) || Patronymic == "-" ? null : Patronymic
											}
										: new ФИОТип
											{
												Имя = RecipientParty.FirstName,
												Отчество = RecipientParty.MiddleName.NullIfEmpty(),
												Фамилия = RecipientParty.LastName
											};

			// ФИО сдатчика
			ФИОТип senderParty = !NpParty.IsFioValid()
							? new ФИОТип
							{
								Фамилия = Surname,
								Имя = Name,
								Отчество = string.IsNullOrEmpty(Patronymic) || Patronymic == "-" ? null : Patronymic
							}
							: new ФИОТип
							{
								Имя = NpParty.FirstName,
								Отчество = NpParty.MiddleName.NullIfEmpty(),
								Фамилия = NpParty.LastName
							};

			// One captured value feeds both ВремНапр and ДатаНапр, so the time and date written to
			// the notice agree.
			DateTime now = GetMimeDate();

			// Assigned after args is fully built, because args depends on the Parse result
			// captured in fileNameParts.
			fileId = string.Format(fileFormat, args);

			// The recipient type depends on the length of fileNameParts.Inn: 12 characters gives
			// the individual form with ИНН and ФИО, and anything else gives the organization form.
			// The intermediate tax office block is null when the relay code equals the tax code.
			// Tax office names are filled with their codes.
			Файл resultFile = new Файл()
			                  	{
			                  		ИдФайл = fileId,
			                  		ВерсПрог = _varResources.XTaxSystem,
			                  		Документ = new ФайлДокумент
			                  		           	{
			                  		           		СвПолДок = new ФайлДокументСвПолДок()
			                  		           		           	{
			                  		           		           		Item = fileNameParts.Inn.Length == 12
			                  		           		           		           	? (object) new ФайлДокументСвПолДокПолФЛ
			                  		           		           		           	           	{
			                  		           		           		           	           		// The value is RecipientParty.Inn with InnRecepient
			                  		           		           		           	           		// as the Or alternative, while the 12-character test
			                  		           		           		           	           		// is made on fileNameParts.Inn.
			                  		           		           		           	           		ИННФЛ = RecipientParty.Inn.Or(InnRecepient),
			                  		           		           		           	           		ФИО = recipientParty
			                  		           		           		           	           	}
			                  		           		           	: new ФайлДокументСвПолДокПолЮЛ
			                  		           		           	  	{
			                  		           		           	  		ИННЮЛ = RecipientParty.Inn.Or(InnRecepient),
			                  		           		           	  		КПП = RecipientParty.Kpp.Or(KppRecepient),
			                  		           		           	  		НаимОрг = RecipientParty.OrgName.Or(NameRecepient)
			                  		           		           	  	}
			                  		           		           	}, // получатель документа
			                  		           		СвОтпрДок = new ФайлДокументСвОтпрДок
			                  		           		            	{
			                  		           		            		Item = new ФайлДокументСвОтпрДокОтпрНО
			                  		           		            		       	{
			                  		           		            		       		КодНО = fileNameParts.TaxCode,
			                  		           		            		       		НаимНО = fileNameParts.TaxCode
			                  		           		            		       	}
			                  		           		            	}, // отправитель документа
			                  		           		НОПром = fileNameParts.RelayTaxCode == fileNameParts.TaxCode
			                  		           		         	? null
			                  		           		         	: new СвНО
			                  		           		         	  	{                     
			                  		           		         	  		КодНО = fileNameParts.RelayTaxCode,
			                  		           		         	  		НаимНО = fileNameParts.RelayTaxCode
			                  		           		         	  	}, // промежуточный НО
			                  		           		СвАдр = new ФайлДокументСвАдр
			                  		           		        	{
			                  		           		        		Item = NpParty.Inn.IsNullEmpty()
			                  		           		        		       	? InnNP.Length == 12 
			                  		           		        		       		? (object) new СвФЛН
			                  		           		        		       		           	{
			                  		           		        		       		           		// This branch runs when NpParty.Inn is null or
			                  		           		        		       		           		// empty, so InnNP's length chooses the form here.
			                  		           		        		       		           		ИННФЛ = NpParty.Inn.Or(InnNP),
			                  		           		        		       		           		ФИО = senderParty
			                  		           		        		       		           	}
			                  		           		        		       		: new ФайлДокументСвАдрЮЛ
			                  		           		        		       		  	{
			                  		           		        		       		  		ИННЮЛ = NpParty.Inn.Or(InnNP),
			                  		           		        		       		  		КПП = NpParty.Kpp.Or(KppNP),
			                  		           		        		       		  		НаимОрг = NpParty.OrgName.Or(NameNP)
			                  		           		        		       		  	}
			                  		           		        		       	: NpParty.Inn.Length == 12
			                  		           		        		       		? (object) new СвФЛН
			                  		           		        		       		           	{
			                  		           		        		       		           		// Here NpParty.Inn is present, so its own length
			                  		           		        		       		           		// decides between the individual and organization
			                  		           		        		       		           		// forms.
			                  		           		        		       		           		ИННФЛ = NpParty.Inn.Or(InnNP),
			                  		           		        		       		           		ФИО = senderParty,
			                  		           		        		       		           	}
			                  		           		        		       		: new ФайлДокументСвАдрЮЛ
			                  		           		        		       		  	{
			                  		           		        		       		  		ИННЮЛ = NpParty.Inn.Or(InnNP),
			                  		           		        		       		  		КПП = NpParty.Kpp.Or(KppNP),
			                  		           		        		       		  		НаимОрг = NpParty.OrgName.Or(NameNP)
			                  		           		        		       		  	}
			                  		           		        	}, // адресат уведомления
			                  		           		ФИОДолж = recipientParty,
			                  		           		СведУведОтказ = new ФайлДокументСведУведОтказ
			                  		           		                	{
			                  		           		                		ОбщСвУвед = new ФайлДокументСведУведОтказОбщСвУвед
			                  		           		                		            	{
			                  		           		                		            		ВремНапр = now.ToString("HH.mm.ss"),
			                  		           		                		            		ДатаНапр = now.ToString("dd.MM.yyyy"),
			                  		           		                		            		ДатаПост = Document.RelatedMessage.Date.ToString("dd.MM.yyyy"),
			                  		           		                		            		КНД = "1167003",
			                  		           		                		            		НаимВидДок = "Уведомление об отказе",
			                  		           		                		            		ИмяПринятФайла =
			                  		           		                		            			new[] { Path.GetFileNameWithoutExtension(Document.OriginalName) }.
			                  		           		                		            				Concat(
			                  		           		                		            					(from d in Document.Attachments
			                  		           		                		            					 select new { d, fname = string.IsNullOrEmpty(d.OriginalName) ? d.Name : d.OriginalName }
			                  		           		                		            					 into a
			                  		           		                		            					 select Path.GetFileNameWithoutExtension(a.fname))).
			                  		           		                		            				ToArray()
			                  		           		                		            	},
			                  		           		                		ПеречВыявНар = new[]
			                  		           		                		               	{
			                  		           		                		               		new ФайлДокументСведУведОтказПеречВыявНар
			                  		           		                		               			{
			                  		           		                		               				// Every rejection reports a code of ten '0'
			                  		           		                		               				// characters, and _rejectReason carries the actual
			                  		           		                		               				// explanation. ИмяПринятФайла lists the original
			                  		           		                		               				// file name without extension, then each
			                  		           		                		               				// attachment's OriginalName, or its Name when
			                  		           		                		               				// OriginalName is empty. For example, doc.xml with
			                  		           		                		               				// attachments a.pdf and an unnamed b.bin gives doc,
			                  		           		                		               				// a, b.
			                  		           		                		               				КодОш = new string('0', 10), ТекстОш = _rejectReason
			                  		           		                		               			}
			                  		           		                		               	},
			                  		           		                		ВыявлНарФайл = null // пустые значения
			                  		           		                	}
			                  		           	}
			                  	};

			// The random package name from NewName is separate from ИдФайл inside the XML; callers
			// find the logical name through the out parameter.
			return PackageFile.From(name: PackageFile.NewName(),
			                               srcObject: resultFile);
		}
	}
}

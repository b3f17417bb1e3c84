/*
 * Tests that SignAndCryptActivity signs, packs and encrypts a letter for the department, running
 * over the real transport service, package factory and a stream PKCS crypto service. A shared
 * helper builds the company, connection, department and a one-document letter transaction on
 * settable mocks, then runs the activity. It requires that no error is reported and that the
 * transaction ends SendReady, and it reopens the resulting zip with the department's certificate.
 * Each test then reads the package's letter description to check which letter kind it carries:
 * either from the exchange's worker state request flag or from the exchange it answers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using GostCryptography.Services;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.Pfr.DAL;
using LANBEREL.Pfr.DAL.Entities;
using LANBEREL.Pfr.DAL.Enums;
using LANBEREL.Pfr.LogicLayer.Activities;
using LANBEREL.Pfr.LogicLayer.DocumentExchange.Configuration;
using LANBEREL.Pfr.LogicLayer.Entities.Transaction.MimeBuild;
using LANBEREL.Pfr.LogicLayer.Services;
using LANBEREL.Pfr.LogicLayer.StatusUpdater;
using LANBEREL.Pfr.Repository.Attributes;
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Pfr.Transport;
using LANBEREL.Pfr.Transport.Packaging;
using LANBEREL.Repository.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Tests;
using LANBEREL.Utility.Crypto;
using Microsoft.Practices.Prism.Events;
using Moq;
using Xunit;

namespace LANBEREL.Pfr.Tests
{
	public class SignAndCryptTests
	{
		/// <summary>
		/// The insurer's thumbprint becomes the company's CEO certificate below, and the
		/// department's certificate is the one the package is opened with at the end.
		/// </summary>
		private static readonly X509Certificate2 Insurer = TestCertificates.Rsa("Страхователь");
		private static readonly X509Certificate2 PfrDepartment = TestCertificates.Rsa("УПФР 087-001");

		/// <summary>
		/// The mock's properties keep what is assigned to them, and unset members of mockable type
		/// return further mocks, so the activity can write statuses and roles and the test can read
		/// them back.
		/// </summary>
		private static T Props<T>() where T : class
		{
			var mock = new Mock<T> { DefaultValue = DefaultValue.Mock };
			mock.SetupAllProperties();
			return mock.Object;
		}

		/// <summary>
		/// A letter of the given exchange is signed, packed and encrypted by SignAndCryptActivity
		/// through the transport service, and the package is opened as the department would.
		/// </summary>
		private static Package SignAndPackLetter(IDocumentExchange exchange, IPfrDalFacade dalFacade, out List<ISignature> signatures)
		{
			// Both certificates go into the locator. The same service is given to the package
			// factory, the transport and Package.Load, so the package is built and then opened
			// with one set of keys.
			var crypto = new StreamPkcsCryptoService(new MemoryCertificateLocator(new[] { Insurer, PfrDepartment }, new[] { PfrDepartment, Insurer }));

			var department = new Mock<IPFRDepartment> { DefaultValue = DefaultValue.Mock };
			department.SetupAllProperties();
			department.Setup(d => d.PFRCode).Returns("087-001");
			department.Setup(d => d.CertThumbprint).Returns(PfrDepartment.Thumbprint);
			// The department has no extra certificates, so its certificate is named only by
			// CertThumbprint.
			department.Setup(d => d.Certificates).Returns(new IPfrDepartmentCertificate[0]);
			// Version 1.2 matches the LetterDescriptionXml_1_2 that the tests parse from the
			// package.
			department.Object.PackageVersion = PackageVersion.Ver_1_2;
			department.Object.TimeZone = 3;
			var company = new Mock<ICompany> { DefaultValue = DefaultValue.Mock };
			company.SetupAllProperties();
			company.Setup(c => c.Title).Returns("ООО Ромашка");
			company.Object.TaxpayerType = TaxpayerTypeEnum.Organization;
			company.Object.InnString = "7701000000";
			company.Object.CeoCertificateThumbprint = Insurer.Thumbprint;
			var connection = Props<IConnection>();
			connection.Company = company.Object;
			connection.RegistrationNumber = "087-001-123456";
			connection.MainPfrDepartment = department.Object;
			connection.CryptMode = CryptMode.ToDepartment;

			// An out parameter can't be used inside a lambda, so the local bodySignatures shares
			// the list with it and is the one the AddSignature callback fills.
			var bodySignatures = signatures = new List<ISignature>();
			var body = new Mock<IDocument> { DefaultValue = DefaultValue.Mock };
			body.SetupAllProperties();
			body.Setup(d => d.Content).Returns(new MemoryStream(Encoding.GetEncoding(1251).GetBytes("Прошу сообщить о статусе работника")));
			body.Setup(d => d.Signatures).Returns(signatures);
			// Each AddSignature call makes a fresh signature with settable properties and an empty
			// content stream, and appends it to the list that Signatures returns, so the test sees
			// how many were added and with which role.
			body.Setup(d => d.AddSignature(It.IsAny<Stream>(), It.IsAny<string>(), It.IsAny<string>())).Returns(() =>
			{
				var signature = new Mock<ISignature>();
				signature.SetupAllProperties();
				signature.Setup(s => s.Content).Returns(new MemoryStream());
				bodySignatures.Add(signature.Object);
				return signature.Object;
			});
			body.Object.FileName = "0a1b2c.bin";
			body.Object.DocumentType = PFRDocumentType.OPFR_MAIL_BODY;
			body.Object.ExchangeDocType = DocumentType.Letter;
			var transaction = new Mock<ITransaction> { DefaultValue = DefaultValue.Mock };
			transaction.SetupAllProperties();
			transaction.Setup(t => t.Documents).Returns(new[] { body.Object });
			transaction.Setup(t => t.MainDocument).Returns(body.Object);
			// ZipContent always returns this same stream, so Package.Load at the end reads what
			// the transport wrote into it.
			transaction.Setup(t => t.ZipContent).Returns(new MemoryStream());
			transaction.Object.Type = TransactionType.Letter;
			transaction.Object.Subject = "Запрос_пенс_предпенс_087-001-123456";
			exchange.Type = ExchangeType.Letter;
			exchange.Transactions = new[] { transaction.Object };

			var settings = new Mock<IExchangesSettingsService>();
			// The IsWorkerStateRequest argument is evaluated when the setup is made, so callers
			// must set that flag before this helper runs; otherwise the department lookup won't
			// match.
			settings.Setup(s => s.GetDepartmentForExchange(connection, ExchangeType.Letter, exchange.IsWorkerStateRequest)).Returns(department.Object);
			var transport = new PfrTransportService(new StatusUpdater(new ExchangeConfiguration()), dalFacade, Mock.Of<IPfrUoWService>(),
				settings.Object, new Mock<IPfrSettingsService> { DefaultValue = DefaultValue.Mock }.Object, new PackageFactory(crypto), crypto);
			var errors = new List<Exception>();
			var progress = new Mock<IProgressReport>();
			// Any error the activity reports through progress is collected, and Assert.Empty below
			// fails the test on it.
			progress.Setup(p => p.ReportError(It.IsAny<Exception>())).Callback<Exception>(errors.Add);

			new SignAndCryptActivity(exchange, SignerRole.CEO, connection, transport, new Mock<ITransactionMimeBuilderFactory> { DefaultValue = DefaultValue.Mock }.Object,
				Mock.Of<IGostCryptoService>(), new EventAggregator()).Run(progress.Object);

			Assert.Empty(errors);
			Assert.Equal(TransactionStatus.SendReady, transaction.Object.Status);
			// The zip is loaded with the same crypto service and the department's certificate, as
			// the receiving department would open it.
			return Package.Load(transaction.Object.ZipContent, true, true, false, crypto, PfrDepartment);
		}

		/// <summary>
		/// A worker state request letter, as its view model saves it, is signed, packed and
		/// encrypted by SignAndCryptActivity through the transport service: the package's letter
		/// description names the request's letter kind, so that the department tells it apart.
		/// </summary>
		[Fact]
		public void WorkerStateRequestLetterIsSignedAndPackedWithItsLetterKind()
		{
			var exchange = Props<IDocumentExchange>();
			// Set before the helper runs, this flag both selects the department and, by the
			// assertion below, gives the letter the worker state request kind.
			exchange.IsWorkerStateRequest = true;
			List<ISignature> signatures;

			var package = SignAndPackLetter(exchange, Mock.Of<IPfrDalFacade>(), out signatures);

			Assert.Equal(exchange.ExchangeID, package.ExchangeID);
			Assert.Equal(TransactionType.Letter, package.TransactionType);
			Assert.Equal(LetterExchangeCategoryAttribute.GetLetterExchangeCategoryFrom(PFRLetterKind.WorkerStateRequest),
				package.FirstDocumentOfType(DocumentType.LetterDescription).PackageFileToXml<LetterDescriptionXml_1_2>().Category);
			// Exactly one signature was added, and it is in the CEO role the activity was run
			// with.
			Assert.Equal(SignerRole.CEO, signatures.Single().Type);
		}

		/// <summary>
		/// A letter answering a stored exchange takes that exchange's letter kind into its
		/// package's letter description.
		/// </summary>
		[Fact]
		public void ReplyLetterIsPackedWithTheLetterKindOfTheExchangeItAnswers()
		{
			var request = new Mock<IDocumentExchange>();
			request.Setup(e => e.GetLetterCategory()).Returns(PFRLetterKind.RetroConvertion);
			var dalFacade = new Mock<IPfrDalFacade> { DefaultValue = DefaultValue.Mock };
			// The recursive setup answers only a query for the exchange id "request-id", the value
			// that ResponseTo carries below.
			dalFacade.Setup(d => d.Repositories.ExchangeRepository.Query(It.Is<PfrExchangeQueryParam>(q => q.ExchangeId == "request-id")))
				.Returns(new[] { request.Object });
			var exchange = Props<IDocumentExchange>();
			// IsWorkerStateRequest stays false here, so the kind in the description can only come
			// from the answered exchange, RetroConvertion.
			exchange.ResponseTo = "request-id";
			List<ISignature> signatures;

			var package = SignAndPackLetter(exchange, dalFacade.Object, out signatures);

			Assert.Equal(LetterExchangeCategoryAttribute.GetLetterExchangeCategoryFrom(PFRLetterKind.RetroConvertion),
				package.FirstDocumentOfType(DocumentType.LetterDescription).PackageFileToXml<LetterDescriptionXml_1_2>().Category);
		}
	}
}

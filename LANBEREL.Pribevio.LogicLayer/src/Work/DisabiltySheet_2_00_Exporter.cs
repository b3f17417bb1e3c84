/*
 * Writes each disability sheet as its own XML file built around a shared SOAP-style envelope.
 * Every sheet's stored content is deserialized into a `ResponseRow`, placed into that envelope and
 * serialized as UTF-8. The envelope's request id is set once, from the target file name. With one
 * sheet the given path is used as is; with several, each file gets a name from the form's name
 * creator in the same folder.
 */
using LANBEREL.Pribevio.DAL.Entities;
using LANBEREL.Pribevio.DocumentObjectMode.ELN_2_00;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.FormInfrastructure.Enums;
using LANBEREL.Repository.ProgressReport;
using LANBEREL.Utility.Collections;
using LANBEREL.Utility.Extensions.ObjectExtensions;
using LANBEREL.Utility.Extensions.StreamExtensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Pribevio.LogicLayer.Work
{
	/// <summary>
	/// Экспортёр ЭЛН версии 02.00.
	/// </summary>
	public class DisabiltySheet_2_00_Exporter : IDisabiltySheetExporter
	{
		private readonly IPribevioFormInfoFacade _pribevioFormInfoFacade;
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="pribevioFormInfoFacade">Репозиторий форм ФСС.</param>
		public DisabiltySheet_2_00_Exporter(IPribevioFormInfoFacade pribevioFormInfoFacade)
		{
			_pribevioFormInfoFacade = pribevioFormInfoFacade;
		}
		/// <summary>
		/// Осуществляет экспорт.
		/// </summary>
		/// <param name="filePath">Путь для сохранения файла с ЭЛН.</param>
		/// <param name="disabiltySheets">ЭЛН для выгрузки.</param>
		/// <param name="progress">Отчёт о состоянии выполнения.</param>
		public void Export(string filePath, IEnumerable<IDisabiltySheet> disabiltySheets, IProgressReport progress)
		{
			// For example, a path ending in `eln.xml` gives the request id `eln` for every file in
			// this export.
			Envelope envelop = CreateObjectModelForExportEln(filePath);
			for (int i = 0; i < disabiltySheets.Count(); i++)
			{
				var disability = disabiltySheets.ElementAt(i);
				progress.ReportProgress(string.Format("Экспорт ЭЛН №{0}...", disability.Number));

				// Empty content stops the whole export with an exception; files already written
				// for earlier sheets stay on disk.
				if (disability.Content.IsNull() || disability.Content.Length == 0)
				{
					throw new Exception("Не удалось получить содержимое файла.");
				}
				// The stream is rewound before reading and again afterwards, so later readers of
				// `Content` start at the beginning.
				disability.Content.Position = 0;
				ResponseRow response = (ResponseRow)new XmlSerializer(typeof(ResponseRow)).Deserialize(disability.Content);
				disability.Content.Position = 0;
				// The same envelope is reused, and this assignment replaces the previous sheet's
				// row.
				envelop.Body.getPrivateLNDataResponse
					.fileOperationsLnUserGetPrivateLNDataOut.data
					.outRowset.responseRow = response;

				XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
				// Mapping the empty prefix to the empty namespace keeps `XmlSerializer` from
				// adding the default xsi and xsd namespace declarations.
				namespaces.Add(string.Empty, string.Empty);

				using (var xmlStream = new MemoryStream())
				{
					// The writer is disposed before the stream is read, which flushes all
					// serialized bytes into it.
					using (XmlWriter w = XmlWriter.Create(xmlStream, new XmlWriterSettings() { Encoding = Encoding.UTF8 }))
					{
						new XmlSerializer(typeof(Envelope)).Serialize(w, envelop, namespaces);
					}
					var form = _pribevioFormInfoFacade.GetFormByTypeAndVersion(LANBEREL.Pribevio.Repository.Enums.FormType.ELN, disability.Version);
					// For example, the third sheet of several gets `NumberInFile` "00003",
					// together with the connection's registration number and today's date.
					var fileName =
						disabiltySheets.Count() == 1
                        ? filePath
						: Path.Combine(Path.GetDirectoryName(filePath),
							form.NameCreator.CreateFormName(new ParamsCatalog<FormNameCreateParams>()
								.AddParameter(FormNameCreateParams.RegNumber, disability.Connection.RegNumber)
								.AddParameter(FormNameCreateParams.ClosingDate, DateTime.Today)
								.AddParameter(FormNameCreateParams.NumberInFile, (i + 1).ToString("00000"))));
					File.WriteAllBytes(fileName, xmlStream.ReadAllBytes());
				}
				progress.ReportProgress(string.Format("ЭЛН №{0} экспортирован.", disability.Number));
			}
			progress.ReportProgress("Экспорт ЭЛН успешно завершен.");
		}

		private Envelope CreateObjectModelForExportEln(string fileName)
		{
			return new Envelope()
			{
				Body = new EnvelopeBody()
				{
					getPrivateLNDataResponse = new GetPrivateLNDataResponse()
					{
						fileOperationsLnUserGetPrivateLNDataOut = new FileOperationsLnUserGetLNDataOut()
						{
							requestId = Path.GetFileNameWithoutExtension(fileName),
							data = new Data() { outRowset = new OutRowset() },
						}
					},
				}
			};
		}
	}
}

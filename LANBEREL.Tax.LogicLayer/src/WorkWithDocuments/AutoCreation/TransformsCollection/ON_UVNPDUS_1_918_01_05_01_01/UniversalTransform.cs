/*
 * Fills the signer, taxpayer and file-count parts of an error-request document from the source
 * document stream, plus an optional power-of-attorney XML and a signer name held in the
 * environment. TransformObject loads the stream into an XElement tree for the signer block, then
 * passes the same stream to the search-parameter service for the taxpayer fields. At the end it
 * restores the stream position it recorded at the start. Signer data is layered: first the
 * defaults and the attorney-based role, then the name from the environment, then attributes from
 * the source's Подписант element.
 */
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_UVNPDUS_1_918_01_05_01_01;
using LANBEREL.Utility;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.TransformsCollection.ON_UVNPDUS_1_918_01_05_01_01
{
	/// <summary>
	/// Экземпляр универсального класса трансформации параметров заявки об ошибках.
	/// </summary>
	public class UniversalTransform : ObjectiveDocumentTransform<Файл>
	{
		private ISearchParamEngineService _searchSvc;

		public UniversalTransform(IAutoCreationEnvironment env)
			: base(env)
		{
			_searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
		}

		protected override Файл TransformObject(Файл entityObject)
		{
			var dataSource = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream;

			// Saved so the position can be put back after both the XML loading and the search
			// service have read the stream.
			var initPos = dataSource.Position;

			// Количество файлов выгружаемого пакета
			entityObject.Документ.КолФайл = "0";

			using (var xmlReader = XmlReader.Create(dataSource))
			{
				var xdoc = XElement.Load(xmlReader, LoadOptions.PreserveWhitespace);

				// значения по умолчанию для подписанта
				entityObject.Документ.Подписант = new ФайлДокументПодписант();

				// 2 - уполномоченный представитель
				// 3 - руководитель(представитель) + доверенность
				if (_environment.Contains(AutoCreationEnvironmentParams.ProcurationContent)
					&& (_environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[]).Length > 0)
				{
					// Any non-empty procuration content marks the signer as acting under a power
					// of attorney, and its contents only add the document name.
					entityObject.Документ.Подписант.ПрПодп = ФайлДокументПодписантПрПодп.Item3;
					using (var memStream = new MemoryStream(_environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[]))
					using (var procurationXmlReader = XmlReader.Create(memStream))
					{
						var procElement = XElement.Load(procurationXmlReader, LoadOptions.PreserveWhitespace).Descendants(XName.Get("УчСвДов")).FirstOrDefault();

						if (procElement.IsNotNull())
						{
							string procNumb = procElement.Attribute(XName.Get("НомДовер")).With<XAttribute, string>(a => a.Value);
							string dateStart = procElement.Attribute(XName.Get("ДатаНач")).With<XAttribute, string>(a => a.Value);

							// For НомДовер "12" the name becomes "Доверенность №12 от " followed
							// by the ДатаНач attribute text as written.
							entityObject.Документ.Подписант.СвПред = new ФайлДокументПодписантСвПред() { НаимДок = string.Format("Доверенность №{0} от {1}", procNumb, dateStart) };
						}
					}
				}
				else
				{
					entityObject.Документ.Подписант.ПрПодп = ФайлДокументПодписантПрПодп.Item2;
				}

				if (_environment.Contains(AutoCreationEnvironmentParams.SignerFIO))
				{
					// Split on single spaces: "A B C" gives Фамилия A, Имя B, Отчество C, two
					// words leave Отчество null, and doubled spaces yield empty parts that shift
					// the later ones.
					var fioArr = (_environment.GetParam(AutoCreationEnvironmentParams.SignerFIO) as string).Split(' ');
					entityObject.Документ.Подписант.ФИО = new ФИОТип { Фамилия = fioArr.Length > 0 ? fioArr[0] : null, Имя = fioArr.Length > 1 ? fioArr[1] : null, Отчество = fioArr.Length > 2 ? fioArr[2] : null };
				}

				var signerElement = xdoc.Descendants(XName.Get("Подписант")).FirstOrDefault();

				if (signerElement.IsNotNull())
				{
					entityObject.Документ.Подписант.Email = signerElement.Attribute(XName.Get("E-mail")).With<XAttribute, string>(a => a.Value);
					entityObject.Документ.Подписант.ИННФЛ = signerElement.Attribute(XName.Get("ИННФЛ")).With<XAttribute, string>(a => a.Value);
					entityObject.Документ.Подписант.Тлф = signerElement.Attribute(XName.Get("Тлф")).With<XAttribute, string>(a => a.Value);

					var procElement = signerElement.Descendants(XName.Get("СвПред")).FirstOrDefault();
					if (procElement.IsNotNull())
					{
						// Runs after the procuration block, so an СвПред in the source replaces
						// the name built from the power of attorney.
						entityObject.Документ.Подписант.СвПред = new ФайлДокументПодписантСвПред { НаимДок = procElement.Attribute(XName.Get("НаимДок")).With<XAttribute, string>(a => a.Value) };
					}
				}

				entityObject.Документ.СвНП = new ФайлДокументСвНП();
				// СвНП is always created, and its Item stays unset when ИННсогласно is not found.
				string innparam = _searchSvc.GetParamValue(dataSource, TaxParamNames.ИННсогласно)?.ToString();
				if (innparam != null)
				{
					// An individual's ИНН has twelve digits and an organisation's has ten, so any
					// value longer than ten characters is treated as an individual.
					if (innparam.Length > 10)
					{
						entityObject.Документ.СвНП.Item = new СвФЛТип
						{
							ИННФЛ = innparam,
							ФИО = new ФИОТип
							{
								Имя = _searchSvc.GetParamValue(dataSource, TaxParamNames.Имя)?.ToString(),
								Фамилия = _searchSvc.GetParamValue(dataSource, TaxParamNames.Фамилия)?.ToString(),
								Отчество = _searchSvc.GetParamValue(dataSource, TaxParamNames.Отчество)?.ToString(),
							}
						};
					}
					else
					{
						entityObject.Документ.СвНП.Item = new СвЮЛТип
						{
							ИННЮЛ = innparam,
							КПП = _searchSvc.GetParamValue(dataSource, TaxParamNames.КППвупр)?.ToString(),
							НаимОрг = _searchSvc.GetParamValue(dataSource, TaxParamNames.НаимОрганиз)?.ToString()
						};
					}
				}
			}

			// Restored only on normal completion, so the stream is left where callers expect it.
			dataSource.Position = initPos;
			return entityObject;
		}

		private string GetParam(Stream dataSource, TaxParamNames paramName)
		{
			// Non-string values become null through the as-cast, and the lambda turns an empty
			// string into null.
			return (_searchSvc.GetParamValue(dataSource, paramName) as string)
				.With<string, string>(s => s.IsNullEmpty() ? null : s);
		}
	}
}

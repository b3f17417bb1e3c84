/*
 * Fills the signer and taxpayer blocks of the reply from three sources: a power-of-attorney XML in
 * the environment, a signer name string in the environment, and the Подписант and СвНП elements of
 * the source stream. The procuration is applied first, so a СвПред element in the source document
 * later replaces the attorney description built from it. The stream position is saved before
 * reading and restored afterwards, so the stream is left where it stood. The passed object is
 * changed in place and returned.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.FormInfrastructure.SearchParamEngine;
using LANBEREL.Tax.FormInfrastructure.XmlRepresentation.ON_OPDOCNO_1_912_01_05_03_01;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation.ON_OPDOCNO_1_912_01_05_03_01
{
	/// <summary>
	///     Трансформация полного отчета для подготовки ответа на требование
	/// </summary>
	public class UniversalTransform : ObjectiveDocumentTransform<Файл>
	{
		/// <summary>
		/// Taken from the environment in the constructor; it is null when that parameter is not an
		/// ISearchParamEngineService.
		/// </summary>
		private readonly ISearchParamEngineService _searchSvc;

		/// <summary>
		///     Конструктор
		/// </summary>
		/// <param name="env">Контекст</param>
		public UniversalTransform(IAutoCreationEnvironment env)
			: base(env)
		{
			_searchSvc = env.GetParam(AutoCreationEnvironmentParams.SearchParamService) as ISearchParamEngineService;
		}

		/// <summary>
		///     Заполняет необходимые поля запроса на пояснения
		/// </summary>
		/// <param name="entityObject">Объект</param>
		protected override Файл TransformObject(Файл entityObject)
		{
			var dataSource = _environment.GetParam(AutoCreationEnvironmentParams.SourceDocumentStream) as Stream;
			// XmlReader.Create with default settings leaves the stream open, so this position can
			// be restored after the using block.
			var position = dataSource.Position;

			// The file count is fixed at "0" before any parsing.
			entityObject.Документ.ДокНапрНО.КолФайл = "0";
			
			using (XmlReader reader = XmlReader.Create(dataSource))
			{
				XContainer doc = XElement.Load(reader, LoadOptions.PreserveWhitespace);

				entityObject.Документ.Подписант = new ФайлДокументПодписант();

				// A present, non-empty procuration marks the signer as a representative (Item1);
				// otherwise the else branch marks Item0.
				if ((_environment.Contains(AutoCreationEnvironmentParams.ProcurationContent) &&
				     (_environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent) as byte[]).Length > 0))
				{

					entityObject.Документ.Подписант.ПрПодп = ФайлДокументПодписантПрПодп.Item1;

					using (var stream = new MemoryStream((byte[]) _environment.GetParam(AutoCreationEnvironmentParams.ProcurationContent)))
					using (XmlReader procReader = XmlReader.Create(stream))
					{
						XContainer procDoc = XElement.Load(procReader, LoadOptions.PreserveWhitespace);
						// Only the first УчСвДов element is used, and its values are inserted as
						// given: number 5 and start date D give "Доверенность №5 от D".
						XElement accreditative = procDoc.Descendants(XName.Get("УчСвДов")).FirstOrDefault();

						if (accreditative.IsNotNull())
						{
							string num = accreditative.Attribute(XName.Get("НомДовер")).With(a => a.Value);
							string date = accreditative.Attribute(XName.Get("ДатаНач")).With(a => a.Value);

							entityObject.Документ.Подписант.СвПред = new ФайлДокументПодписантСвПред
							{
								НаимДок = string.Format("Доверенность №{0} от {1}", num, date)
							};
						}
					}
				}
				else
					entityObject.Документ.Подписант.ПрПодп = ФайлДокументПодписантПрПодп.Item0;

				if (_environment.Contains(AutoCreationEnvironmentParams.SignerFIO))
				{
					var signerFIO = _environment.GetParam(AutoCreationEnvironmentParams.SignerFIO) as string;

					// Splits on single spaces in surname, first name, patronymic order. "A B C"
					// fills all three, "A B" leaves the patronymic null, words past the third are
					// dropped, and a double space yields an empty part.
					string[] split = signerFIO.Split(' ');

					entityObject.Документ.Подписант.ФИО = new ФИОТип
							                               {
								                               Фамилия = split.Length > 0 ? split[0] : null,
								                               Имя = split.Length > 1 ? split[1] : null,
								                               Отчество = split.Length > 2 ? split[2] : null
							                               };
				}

				// Email, ИННФЛ and Тлф are set only when the source document has a Подписант
				// element.
				XElement signer = doc.Descendants(XName.Get("Подписант")).FirstOrDefault();
				if (signer.IsNotNull())
				{
					entityObject.Документ.Подписант.Email = signer.Attribute(XName.Get("E-mail")).With(a => a.Value);
					entityObject.Документ.Подписант.ИННФЛ   = signer.Attribute(XName.Get("ИННФЛ")).With(a => a.Value);
					entityObject.Документ.Подписант.Тлф   = signer.Attribute(XName.Get("Тлф")).With(a => a.Value);

					// Replaces any attorney description built from the procuration above.
					XElement authorised = signer.Descendants(XName.Get("СвПред")).FirstOrDefault();
					if (authorised.IsNotNull())
					{
						entityObject.Документ.Подписант.СвПред = new ФайлДокументПодписантСвПред
						                                            {
							                                            НаимДок = authorised.Attribute(XName.Get("НаимДок")).With(a => a.Value)
						                                            };
					}
				}


				XElement taxpayer = doc.Descendants(XName.Get("СвНП")).FirstOrDefault();
				if (taxpayer.IsNotNull())
				{
					// The taxpayer block is created only when СвНП is present; otherwise it keeps
					// its incoming value.
					entityObject.Документ.СвНП = new ФайлДокументСвНП();

					XElement taxpayerFL = taxpayer.Descendants(XName.Get("НПФЛ")).FirstOrDefault();

					if (taxpayerFL.IsNotNull())
					{
						entityObject.Документ.СвНП.Item = new СвФЛТип
						{
							ИННФЛ = taxpayerFL.Attribute(XName.Get("ИННФЛ")).With(a => a.Value),
							ФИО   = taxpayerFL.Element(XName.Get("ФИО")).IsNotNull() ? new ФИОТип
							    {
								    Имя       = taxpayerFL.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Имя")).With(a => a.Value)),
                                    Фамилия   = taxpayerFL.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Фамилия")).With(a => a.Value)),
                                    Отчество  = taxpayerFL.Element(XName.Get("ФИО")).With(e => e.Attribute(XName.Get("Отчество")).With(a => a.Value))
			                    } : null
						};
					}

					// Assigned after the individual branch, so when both elements exist the
					// organisation data wins.
					XElement taxpayerUL = taxpayer.Descendants(XName.Get("НПЮЛ")).FirstOrDefault();
					if (taxpayerUL.IsNotNull())
					{
						entityObject.Документ.СвНП.Item = new СвЮЛТип
						{
							ИННЮЛ  = taxpayerUL.Attribute(XName.Get("ИННЮЛ")).With(a => a.Value),
							КПП    = taxpayerUL.Attribute(XName.Get("КПП")).With(a => a.Value),
							НаимОрг= taxpayerUL.Attribute(XName.Get("НаимОрг")).With(a => a.Value)
						};
					}
				}
			}

			dataSource.Position = position;

			return entityObject;
		}

		/// <summary>
		/// Asks the search service for a named tax parameter in the stream and returns it as a
		/// string. A value that IsNullEmpty reports as empty becomes null, and a non-string value
		/// also yields null through the as cast.
		/// </summary>
		private string GetParam(Stream dataSource, TaxParamNames paramName)
		{
			return (_searchSvc.GetParamValue(dataSource, paramName) as string)
				       .With(s => !s.IsNullEmpty() ? s : null);
		}
	}
}

/*
 * Updates a letter body (the LETTER Файл type) in place from the IDocument record, under the flags
 * in updateMode. TransformBody can set ИдФайл from the document name, fill the Составитель block
 * from the connection's company, and stamp ВерсПрог while making sure the Документ and СвПисьм
 * nodes exist. Only these three flags have any effect; the contracting-party and specop flags are
 * ignored for letters.
 */
using System;
using System.IO;
using LANBEREL.Edo.DAL.Entities;
using LANBEREL.Edo.DAL.Enums;
using LANBEREL.Edo.LogicLayer.Enums;
using LANBEREL.Edo.LogicLayer.Utility;
using LANBEREL.Edo.Repository.Services;
using LANBEREL.Repository;
using LANBEREL.Repository.Enums;
using LANBEREL.Utility.Extensions.EnumExtensions;
using Файл = Edo.Repository.Xml.Format.LETTER.Файл;
using ToCФайлДокумент = Edo.Repository.Xml.Format.LETTER.ФайлДокумент;
using ToCФайлДокументСвПисьм = Edo.Repository.Xml.Format.LETTER.ФайлДокументСвПисьм;
using ToCФИОТип = Edo.Repository.Xml.Format.LETTER.ФИОТип;
using ToCСвСост = Edo.Repository.Xml.Format.LETTER.СвСост;
using ToCСвСостИП = Edo.Repository.Xml.Format.LETTER.СвСостИП;
using ToCСвСостЮЛ = Edo.Repository.Xml.Format.LETTER.СвСостЮЛ;

namespace LANBEREL.Edo.LogicLayer.Document.Transform
{
	public class LetterTransform:AbstractBodyTransform<Файл>
	{
		#region .Ctors
		/// <summary>
		/// updateMode is handed to the base class; varResources is kept only for the version stamp.
		/// </summary>
		public LetterTransform(ISerializationService serializer, UpdateDocBodyMode updateMode, IVariableResources varResources):base(serializer, updateMode)
        {
            _varResources = varResources;
        }
		#endregion

		#region Fields

		private IVariableResources _varResources;

		#endregion

		#region Methods

        /// <summary>
        /// The connection step runs before the document-info step, so whichever of the two runs
        /// first creates Документ, and the other reuses it.
        /// </summary>
        protected override Файл TransformBody(Файл documentBody, IDocument document)
        {
            if (_updateMode.Contains(UpdateDocBodyMode.IndifierUpdate))
            {
                // ИдФайл is the document name without directory or extension: "x/letter.xml" gives
                // "letter".
                documentBody.ИдФайл = Path.GetFileNameWithoutExtension(document.Name);
            }

            if (_updateMode.Contains(UpdateDocBodyMode.ConectionInfoUpdate))
            {
                UpdateConectionInfo(documentBody, document);
            }

            if (_updateMode.Contains(UpdateDocBodyMode.DocumentInfoUpdate))
            {
                UpdateDocumentInfo(documentBody);
            }

            return documentBody;
        }

        /// <summary>
        /// Replaces Составитель as a whole: its Item is the company block, and ИдСостПисьма is the
        /// connection's abonent identifier.
        /// </summary>
        private void UpdateConectionInfo(Файл documentBody, IDocument document)
        {
            object lawFieldValue = null;

            // Organization yields СвСостЮЛ with full name, КПП via
            // ConnectionHelper.GetKppWithCheck and ИННЮЛ; both individual types yield СвСостИП
            // with name parts and ИННФЛ; any other TaxpayerType leaves Item null.
            switch (document.Connection.Company.TaxpayerType)
            {
                case TaxpayerTypeEnum.Organization:
                    lawFieldValue = new ToCСвСостЮЛ
                    {
                        НаимОрг = document.Connection.Company.CompanyFullName,
                        КПП = ConnectionHelper.GetKppWithCheck(document.Connection),
                        ИННЮЛ = document.Connection.Company.InnString
                    };
                    break;
                case TaxpayerTypeEnum.IndividualWithoutWorkers:
                case TaxpayerTypeEnum.IndividualWithWorkers:
                    lawFieldValue = new ToCСвСостИП
                    {
                        ФИО = new ToCФИОТип
                        {
                            Имя = document.Connection.Company.FirstName,
                            Фамилия = document.Connection.Company.LastName,
                            Отчество = document.Connection.Company.MiddleName
                        },
                        ИННФЛ = document.Connection.Company.InnString,
                    };
                    break;
            }

            // Keeps an existing Документ so that СвПисьм and other content already in the body are
            // not lost.
            documentBody.Документ = documentBody.Документ ?? new ToCФайлДокумент();

            documentBody.Документ.Составитель = new ToCСвСост
            {
                Item = lawFieldValue,
                ИдСостПисьма = document.Connection.AbonentIdentifier
            };
	    }

        /// <summary>
        /// Stamps ВерсПрог and guarantees that Документ and Документ.СвПисьм exist, creating them
        /// empty when null; existing content in either is left untouched.
        /// </summary>
        private void UpdateDocumentInfo(Файл documentBody)
        {
            documentBody.ВерсПрог = _varResources.ProductVersion.ToString();

            documentBody.Документ = documentBody.Документ ?? new ToCФайлДокумент();

            // A newly created СвПисьм is left empty; this method fills none of its fields.
            documentBody.Документ.СвПисьм = documentBody.Документ.СвПисьм ?? new ToCФайлДокументСвПисьм();
        }

		#endregion
	}
}

/*
 * Handles an uploaded report stream before any content checks: it detects the document kind, takes
 * the year from the file name, limits the size of 4-PRIBEVIO files and loads the XML. Validate
 * must run before Year, DocType or GetXDocument give useful values. The detector reads the stream
 * first, so its position is reset before the XML is loaded from the same stream. Signed 4-PRIBEVIO
 * files stop after the size check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using LANBEREL.Pribevio.DAL.Enums;
using LANBEREL.Pribevio.FormInfrastructure.Forms;
using LANBEREL.Pribevio.Repository.Enums;
using LANBEREL.Resources.Pribevio;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Pribevio.LogicLayer.Validators
{
    /// <summary>
    /// Detects the document kind, enforces size limits for 4-PRIBEVIO files, and loads the XML unless
    /// the file is signed.
    /// </summary>
    internal sealed class StreamHandler : Validator
    {
        /// <summary>
        /// 524288 bytes is 512 KiB for plain files and 655360 bytes is 640 KiB for signed ones; the
        /// constructor picks the limit that applies.
        /// </summary>
        private const long MaxSizeOfFile = 524288L;
        private const long MaxSizeOfSignedFile = 655360L;
        /// <summary>
        /// {0} is an extra phrase used only for signed files, {1} is the actual length and {2} is
        /// the limit.
        /// </summary>
        private const string CommonPhrase = "Размер {0}файла {1} байт. Допускается размер не более {2} байт";
        private const string AdditionalWordsSet = "зашифрованного и подписаного ";

        private readonly IDocumentFormDetector _documentFormDetector;
        private readonly long _currentMaxSize;
        private readonly string _currentWord;
        private readonly bool _isStreamSigned;
        private readonly string[] _nameComponents = null;
        
        #region public properties

        private Stream Stream
        {
            get; set;
        }

        public int Year
        {
            get; private set;
        }

        public DocumentType? DocType
        {
            get; private set;
        }

        public string FileName
        {
            get; private set;
        }

        #endregion
        
        #region c-tor

        public StreamHandler(IList<Exception> listErrors, Stream stream, bool isStreamSigned, string fileName, IDocumentFormDetector documentFormDetector) : base(listErrors)
        {
            Stream = stream;
            FileName = fileName;
            // The file name is split once here, and GetYear later indexes these parts according to
            // the document kind.
            _nameComponents = Path.GetFileNameWithoutExtension(FileName).Split('_');
            _documentFormDetector = documentFormDetector;
            _isStreamSigned = isStreamSigned;
            _currentMaxSize = isStreamSigned ? MaxSizeOfSignedFile : MaxSizeOfFile;
            _currentWord = isStreamSigned ? AdditionalWordsSet : string.Empty;
        }

        #endregion
        
        #region validator methods
        
        public override bool Validate()
        {
            // DocType must be set before GetYear runs, because GetYear chooses its index from it.
            DocType = _documentFormDetector.DetectForm(Stream).DocumentType;
            Stream.Position = 0;
            Year = GetYear();
            
            if (DocType.HasValue)
            {
                switch (DocType.Value)
                {
                    case DocumentType.Pribevio4:
                        // Only 4-PRIBEVIO files are size-checked, and other kinds go straight to
                        // loading. A 600000-byte file fails when unsigned, against 524288, but
                        // passes when signed, against 655360.
                        if (!Validate(Stream.Length <= _currentMaxSize, string.Format(CommonPhrase, _currentWord,
                            Stream.Length, _currentMaxSize)))
                        {
                            return false;
                        }

                        if (_isStreamSigned)
                        {
                            // Signed 4-PRIBEVIO files are checked only for size; Document stays null
                            // and GetXDocument returns null.
                            return true;
                        }
                        break;
                }
            }

            // Load failures go through the base Validate overload that takes an action, and the
            // reader reads the stream after its position was reset to 0.
            return Validate(() =>
            {
                Document = XDocument.Load(XmlReader.Create(Stream));
            });
        }


        /// <summary>
        /// The year comes from the file name: index 1 for 4-PRIBEVIO, index 2 for registry and incentive
        /// files; other kinds, short names or unparseable parts give 0.
        /// </summary>
        private int GetYear()
        {
            int year;
            int indexDocName;

            if (!DocType.HasValue)
            {
                return 0;
            }

            switch (DocType.Value)
            {
                case DocumentType.Pribevio4:
                    indexDocName = 1;
                    break;
                case DocumentType.RegistryInfo:
                case DocumentType.IncentivePayments:
                    indexDocName = 2;
                    break;
                default:
                    return 0;
            }

            if (_nameComponents.Length <= indexDocName)
            {
                return 0;
            }

            // A failed parse leaves year at 0. A 4-PRIBEVIO file named "x_2021_y.xml" splits into
            // x, 2021 and y and gives 2021, while a registry file with the same name reads "y" and
            // gives 0.
            int.TryParse(_nameComponents[indexDocName], out year);

            return year;
        }
        #endregion

        internal XDocument GetXDocument()
        {
            return Document;
        }
        
    }
}

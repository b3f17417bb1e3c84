/*
 * Represents a package item in the PIO v4 format, compressed as a raw GZip stream rather than a
 * ZIP archive. Zip compresses Content into a temporary stream and reads the bytes back. Unzip
 * decompresses Content in memory. Both methods replace Content in place, update IsZipped and
 * return the same instance.
 */
using LANBEREL.Pfr.Repository.Enums;
using LANBEREL.Utility.Crypto;
using LANBEREL.Utility.Extensions.StreamExtensions;
using LANBEREL.Utility.Streams;
using System.IO.Compression;

namespace LANBEREL.Pfr.Transport.Packaging
{
    /// <summary>
    /// Элемент пакета - представляет собой файл в формате ПИО v4
    /// </summary>
    public class EDOPackageFile: BasePackageFile, IPackageFile
	{
        internal EDOPackageFile(ICryptoService cryptoService)
            : base(cryptoService)
        {
        }

        /// <summary>
        /// Создать объект элемента пакета, представляющий собой файл в формате ПИО v4
        /// </summary>
        public EDOPackageFile(ContentType contentType, DocumentType documentType, PFRDocumentType pfrDocumentType, ICryptoService cryptoService)
            :this(cryptoService)
        {
            ContentType = contentType;
            PFRDocumentType = pfrDocumentType;
            DocumentType = documentType;
        }
		/// <summary>
		/// Only stored here. No code in this class reads it.
		/// </summary>
		public PFRDocumentType PFRDocumentType { get; set; }
		
		public override IPackageFile Zip()
		{
			EnshureContent();
		    using (var stream = StreamLocator.GetTempStream())
		    {
			    // The compressor is opened with leaveOpen true, so disposing it writes the GZip
			    // trailer but keeps the temporary stream alive for the read below.
			    using (GZipStream zipStream = new GZipStream(stream, CompressionMode.Compress, true))
			    {
			        zipStream.WriteData(Content);
			    }

				// Content is replaced only after the compressor is disposed, so the stored bytes
				// include the complete GZip trailer.
				Content = stream.ReadAllBytes();
			    IsZipped = true;
			}
			return this;
		}

        public override IPackageFile Unzip()
        {
            EnshureContent();
            // The current Content is wrapped in a new memory stream and decompressed, and the
            // result replaces Content.
            using (GZipStream zipStream = new GZipStream(new System.IO.MemoryStream(Content), CompressionMode.Decompress))
            {
                Content = zipStream.ReadAllBytes();
            }
            IsZipped = false;
            return this;
        }
    }
}

/*
 * Mutable holder for an attached file's name, its raw bytes and its MIME type.
 */
using LANBEREL.Infrastructure.Interface.Entities;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
	public class  PdfAttach : IPdfAttach
	{
		public string FileName { get; set; }
		public byte[] FileData { get; set; }
		public string MimeType { get; set; }
	}
}

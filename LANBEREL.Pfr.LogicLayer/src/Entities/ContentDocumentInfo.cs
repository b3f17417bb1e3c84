/*
 * Exposes document content as a proxy stream whose fill callback copies the file at _filePath into
 * it. The callback reads the field only when it runs, so derived constructors may set the path
 * later.
 */
namespace LANBEREL.Pfr.LogicLayer.Entities
{
	using System.IO;
	using LANBEREL.Utility.Common;
	using LANBEREL.Utility.Extensions;

	internal class ContentDocumentInfo : IContentDocumentInfo
	{
		public ContentDocumentInfo()
		{
			_contentProxy = new ContentProxy(c =>
			{
				using (Stream fs = File.Open(_filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					fs.Position = 0;
					fs.StreamCopyTo(c);
					c.Position = 0;
				}
			});
		}

		public Stream DocumentContent
		{
			get
			{
				return _contentProxy.Stream;
			}
		}

		protected string _filePath;

		protected readonly IContentProxy _contentProxy;
	}
}

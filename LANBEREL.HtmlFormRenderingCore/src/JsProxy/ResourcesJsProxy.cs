/*
 * Passes the executing assembly and a file name to the resource service, reads the returned stream
 * to its end as text, and disposes both stream and reader after each call.
 */
using System.IO;
using System.Reflection;
using LANBEREL.Utility.Services;

namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
	internal class ResourcesJsProxy : IResourcesJsProxy
	{
		private readonly IResourceService _resourceService;

		public ResourcesJsProxy(IResourceService resourceService)
		{
			_resourceService = resourceService;
		}

		public string GetResourceContent(string fileName)
		{
			using (var strm = _resourceService.GetResourceContentByEndingName(Assembly.GetExecutingAssembly(), fileName))
			using (TextReader tr = new StreamReader(strm))
			{
				return tr.ReadToEnd();
			}
		}
	}
}

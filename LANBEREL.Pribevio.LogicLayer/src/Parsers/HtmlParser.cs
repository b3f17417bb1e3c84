/*
 * Base for HTML parsers that loads the page once, rewinding the stream first, so the stream must
 * be seekable.
 */
using System.IO;
using HtmlAgilityPack;

namespace LANBEREL.Pribevio.LogicLayer.Parsers{
    public abstract class HtmlParser{
        protected HtmlDocument _documentForParse;

        public HtmlParser(Stream documentStream){
            documentStream.Position = 0;
            _documentForParse = new HtmlDocument();
            _documentForParse.Load(documentStream);
        }
    }
}

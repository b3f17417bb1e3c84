namespace LANBEREL.HtmlFormRenderingCore.JsProxy
{
    /// <summary>
    /// File passed between the page script and .NET. The content byte array is carried as base64
    /// text in JSON.
    /// </summary>
    public class File
    {
        public string name;

        //Содержимое файла в base64
        public byte[] content;
    }
}

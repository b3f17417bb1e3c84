namespace LANBEREL.Utility.Xml
{
    /// <summary>
    /// A value found by a searcher and the path it was found at.
    /// </summary>
    public class XmlValueModel
    {
        public XmlValueModel(string path, object value)
        {
            Path = path;
            Value = value;
        }

        public string Path { get; private set; }

        public object Value { get; private set; }
    }
}

namespace LANBEREL.Pfr.Repository.Enums
{
    using LANBEREL.Utility.Reflection;

    /// <summary>
    /// The EnumDescription texts are the exact content type tokens, so they must not be changed.
    /// </summary>
    [FriendlyName( typeof( global::LANBEREL.Resources.Pfr.Text ) )]
    public enum ContentType : byte
    {
        [EnumDescription( "unknown" )]
        Unknown = 0, //неопределенный

        [EnumDescription( "plain866" )]
        Plain866 = 1, //текстовый документ в кодировке DOS

        [EnumDescription( "plain1251" )]
        Plain1251 = 2, //текстовый документ в кодировке Windows-1251

        [EnumDescription( "xml" )]
        Xml = 3, //документ формата XML

        [EnumDescription( "html" )]
        Html = 4, //документ формата HTML,
        File = 5,
        Answer = 6,
        WordDoc = 7,
        InMemory = 8
    }
}

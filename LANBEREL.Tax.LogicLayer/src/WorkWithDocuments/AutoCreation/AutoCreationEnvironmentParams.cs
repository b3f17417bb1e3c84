namespace LANBEREL.Tax.LogicLayer.WorkWithDocuments.AutoCreation
{
    /// <summary>
    /// Keys for values in the auto-creation environment; a transform checks Contains before reading
    /// a key.
    /// </summary>
    public enum AutoCreationEnvironmentParams
    {
        SourceDocumentStream, // Входной контент документа для трансформации
        SearchParamService, // Сервис поиска полезных данных для документа
        SenderIsRep, // Признак представителя для документа
        ProcurationContent, // Содержимое для файла ДОВ
        SignerFIO, // Фамилия, имя и отчество (Name) лица, передающего сообщение
        SourceFileName, // Имя исходного документа
        InventoryTypeParam, // Тип опесаний.
        /// <summary>
        /// Dictionary and procuration services passed into auto-creation.
        /// </summary>
        DictionaryService,
        ProcurationService,
    }
}

using LANBEREL.Utility.Reflection;

namespace LANBEREL.Fsgs.Repository.Enums
{
    /// <summary>
    /// Набор известных узлов дерева представления информации.
    /// </summary>
    public enum NavigationTreeNodes
    {
        /// <summary>
        /// Пустой узел.
        /// </summary>
        [StringValue("")]
        [EnumDescription("ФСГС")]
        None = 0x0001,

        /// <summary>
        /// Узел HasAccepted.
        /// </summary>
        [StringValue("Принято")]
        [EnumDescription("Принятая")]
        AcceptedNode = 0x0002,

        /// <summary>
        /// Узел HasRejected.
        /// </summary>
        [StringValue("Отвергнуто")]
        [EnumDescription("Отвергнутая")]
        RejectedNode = 0x0004,

        /// <summary>
        /// Узел HasProcessing.
        /// </summary>
        [StringValue("В процессе")]
        [EnumDescription("В процессе")]
        ProcessingNode = 0x0008,

        /// <summary>
        /// Узел OutInfoRequestNode.
        /// </summary>
        [StringValue("Отправленные письма")]
        [EnumDescription("Отправленные")]
        OutInfoRequestNode = 0x0010,

        /// <summary>
        /// Узел InInfoRequestNode.
        /// </summary>
        [StringValue("Принятые письма")]
        [EnumDescription("Входящие")]
        InInfoRequestNode = 0x0020,

        /// <summary>
        /// Узел DirtyNode.
        /// </summary>
        [StringValue("Черновики")]
        [EnumDescription("Черновики")]
        DirtyNode = 0x0040,

        /// <summary>
        /// Узел ErrorNode.
        /// </summary>
        [StringValue("Ошибки")]
        [EnumDescription("Ошибки")]
        ErrorNode = 0x0080,

        /// <summary>
        /// Узел - группа Oms
        /// </summary>
        GroupNode = 0x0100,

        /// <summary>
        /// Необработанные.
        /// </summary>
        [StringValue("Необработанные")]
        [EnumDescription("Необработанные")]
        NotProcessedNode = 0x0200,

        /// <summary>
        /// Список отчетности компании.
        /// </summary>
        RepReportingStatementsList = 0x0400,

        /// <summary>
        /// Все все все.
        /// </summary>
        [EnumDescription("ФСГС")]
        AllNodes = ExchangeNodes | DirtyNode | ErrorNode | NotProcessedNode,

        /// <summary>
        /// Все отчеты и письма.
        /// </summary>
        [EnumDescription("Отчетность")]
        ExchangeNodes = AcceptedNode | RejectedNode | ProcessingNode | OutInfoRequestNode | InInfoRequestNode,

        /// <summary>
        /// Все письма.
        /// </summary>
        [EnumDescription("Письма")]
        LetterNodes = OutInfoRequestNode | InInfoRequestNode
    }
}

/*
 * Identifies the navigation tree nodes, each with a display string and a description. Every single
 * node is a distinct power of two, including None = 1, so composite values are bitwise ORs. For
 * example, AllNodes is 2|4|8|16 = 30 and ExchangeNodes is 2|4|8 = 14.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.Edo.Module.Enums
{
    // тип элементов древовидной структуры
    public enum NavigationTreeNodes
    {
        [StringValueAttribute("")]
        [LANBEREL.Utility.Reflection.EnumDescription("ЭДО")]
        None = 1,

        [StringValueAttribute("Входящие")]
        [LANBEREL.Utility.Reflection.EnumDescription("Входящие")]
        IncomingNode = 2,

        [StringValueAttribute("Отправленные")]
        [LANBEREL.Utility.Reflection.EnumDescription("Отправленные")]
        OutgoingNode = 4,

        [StringValueAttribute("К отправке")]
        [LANBEREL.Utility.Reflection.EnumDescription("К отправке")]
        ProcessingNode = 8,

        [StringValueAttribute("Черновики")]
        [LANBEREL.Utility.Reflection.EnumDescription("Черновики")]
        DirtyNode = 16,

        [StringValueAttribute("Ошибки")]
        [LANBEREL.Utility.Reflection.EnumDescription("Ошибки")]
        ErrorNode = 32,

        [StringValueAttribute("Необработанные")]
        [LANBEREL.Utility.Reflection.EnumDescription("Необработанные")]
        NotProcessedNote = 64,

        /// <summary>
        /// Covers incoming, outgoing, to-send and drafts. It leaves out ErrorNode (32) and
        /// NotProcessedNote (64).
        /// </summary>
        [StringValueAttribute("Последние документы")]
        [LANBEREL.Utility.Reflection.EnumDescription("ЭДО")]
        AllNodes = OutgoingNode | IncomingNode | ProcessingNode | DirtyNode,

        [LANBEREL.Utility.Reflection.EnumDescription("Документооботы")]
        ExchangeNodes = OutgoingNode | IncomingNode | ProcessingNode,
    }
}

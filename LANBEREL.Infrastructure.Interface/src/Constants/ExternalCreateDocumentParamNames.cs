/*
 * Keys for document-creation parameters passed from outside; three use the "exCreate:" prefix,
 * while Content uses "ex:".
 */
namespace LANBEREL.Infrastructure.Interface.Constants
{
    public class ExternalCreateDocumentParamNames
    {
        public const string Period = "exCreate:Period";
        public const string Content = "ex:CreateContent";
        public const string ZendatraRoute = "exCreate:ZendatraRoute";
        public const string ZendatraFormKnd = "exCreate:ZendatraFormKnd";
    }
}

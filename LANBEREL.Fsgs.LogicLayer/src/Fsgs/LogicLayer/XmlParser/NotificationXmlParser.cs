/*
 * Reads a document-flow notification XML from a stream and exposes its fields as strings. Plain
 * values such as send time and exchange id come from the base GetNodeValue by node name. Sender
 * and receiver details are searched as descendants under their own node. The document type is an
 * attribute of the document node. No value is parsed or converted, so a date is returned as raw
 * text.
 */
namespace LANBEREL.Fsgs.LogicLayer.XmlParser
{
	using System;
	using System.IO;
	using System.Linq;
	using System.Xml;
	using System.Xml.Linq;
	using LANBEREL.Repository;
  using LANBEREL.Resources.Fsgs;

  public class NotificationXmlParser : XmlParser
  {
    private static string DATE_TIME_RECEIVE  = "датаВремяОтправки";
    private static string SENDER             = "отправитель";
    private static string EXCHANGE_ID        = "идентификаторДокументооборота";
    private static string DOCUMENT           = "документ";
    private static string DOCUMENT_TYPE      = "типДокумента";
    private static string RECEIVER           = "получатель";

    private static string NAME = "название";
    private static string TYPE = "тип";
    private static string ID = "идентификатор";

    #region Конструкторы
    /// <summary>
    /// The whole tree is loaded here, so later getters do not read the stream again.
    /// </summary>
    public NotificationXmlParser(Stream docStream)
      : base(XElement.Load(XmlReader.Create(docStream)))
    {
    }
    #endregion

    /// <summary>
    /// Throws the same message whether the document node is missing or has no type attribute, so a
    /// caller cannot tell these two cases apart.
    /// </summary>
    public string GetDocumentType()
    {
      XElement element;

      if ((element = GetNode(DOCUMENT)) == null)
      {
        throw new Exception(string.Format(Text.ArithLogicControlType_Optional, DOCUMENT_TYPE));
      }

      XAttribute attributes;

      if ((attributes = element.Attributes(DOCUMENT_TYPE).FirstOrDefault()) != null)
      {
        return attributes.Value;
      }

      throw new Exception(string.Format(Text.ArithLogicControlType_Optional, DOCUMENT_TYPE));
    }

    public string GetDateTime()
    {
      return GetNodeValue(DATE_TIME_RECEIVE);
    }

    public string GetExchangeId()
    {
      return GetNodeValue(EXCHANGE_ID);
    }

    /// <summary>
    /// This and the five getters below need both the party node and the named descendant. The first
    /// matching descendant at any depth is used, and if either one is missing the call throws.
    /// </summary>
    public string GetSenderType()
    {
      return GetNode(SENDER).Descendants(TYPE).FirstOrDefault().Value;
    }

    public string GetSenderName()
    {
      return GetNode(SENDER).Descendants(NAME).FirstOrDefault().Value;
    }

    public string GetSenderId()
    {
      return GetNode(SENDER).Descendants(ID).FirstOrDefault().Value;
    }

    public string GetReceiverType()
    {
      return GetNode(RECEIVER).Descendants(TYPE).FirstOrDefault().Value;
    }

    public string GetReceiverName()
    {
      return GetNode(RECEIVER).Descendants(NAME).FirstOrDefault().Value;
    }

    public string GetReceiverId()
    {
      return GetNode(RECEIVER).Descendants(ID).FirstOrDefault().Value;
    }

  }
}

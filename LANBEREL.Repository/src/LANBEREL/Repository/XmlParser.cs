using System;
using System.Linq;
using System.Xml.Linq;

namespace LANBEREL.Repository
{
	/// <summary>
	/// Основа разборщиков XML-документов: поиск узлов по локальному имени в любом месте документа.
	/// </summary>
	public abstract class XmlParser
	{
		protected readonly XElement _root;

		protected XmlParser(XElement root)
		{
			_root = root;
		}

		/// <summary>
		/// Первый узел с указанным именем (сам корень или его потомок) или null.
		/// </summary>
		protected XElement GetNode(string name)
		{
			return _root.DescendantsAndSelf().FirstOrDefault(e => e.Name.LocalName == name);
		}

		/// <summary>
		/// Значение узла; если узла нет - исключение.
		/// </summary>
		protected string GetNodeValue(string name)
		{
			var node = GetNode(name);
			if (node == null)
				throw new Exception(string.Format("В документе нет узла {0}", name));
			return node.Value;
		}

		/// <summary>
		/// Значение узла или null, если узла нет.
		/// </summary>
		protected string TryGetNodeValue(string name)
		{
			return GetNode(name)?.Value;
		}
	}
}

using System.Xml.Linq;
using System.Windows;

namespace LANBEREL.WpfFormEngine.Axe {
	/// <summary>
	/// Интерфейс для обработки аттрибутов xaml и xslt
	/// </summary>
	public interface IAxe {

		/// <summary>
		/// Получает значение аттрибута из xaml если он существует в указанном пространстве имен или значение собственного аттрибута
		/// </summary>
		/// <param name="xaml">xaml элемент из которого читается аттрибут</param>
		string GetTargetTagValue(XElement xaml);

		/// <summary>
		/// Получает значение аттрибута собственного пространства имен
		/// </summary>
		/// <param name="obj">dependency объект из которого нужно прочитать значение аттрибута</param>
		string GetTagValue(DependencyObject obj);

		/// <summary>
		/// Получает элемент на основе аттрибута, который определен в xaml в целевом пространстве
		/// </summary>
		/// <param name="xml">XML из которого достается значение</param>
		XElement GetTargetElement(XElement xml);

		/// <summary>
		/// Применяет значение к связанему с ним элементу
		/// </summary>
		/// <param name="element">xaml элемент</param>
		/// <param name="currenXsdInfo">описание данных элемента xaml</param>
		/// <param name="typeXsdInfo">описание типа данных элемента xaml</param>
		void Apply(XElement element, XElement currenXsdInfo, XElement typeXsdInfo);

		/// <summary>
		/// Применяет значение к связанному со схемой элементу xml
		/// </summary>
		/// <param name="element">XML элемент данных</param>
		void Apply(XElement element);

		/// <summary>
		/// Убирает prefix в начале строки который определен у аттрибута
		/// </summary>
		/// <param name="valueWithPrefix">Строка которая может содержать prefix</param>
		string GetCleanValue(string valueWithPrefix);

		/// <summary>
		/// Копирует все аттрибуты из одного xml элемента в другой с модификацией
		/// </summary>
		/// <param name="from">xml из которого копировать аттрибуты</param>
		/// <param name="to">xml куда нужно добавить аттрибуты</param>
		void CopyAxeInfo(XElement from, XElement to);

		/// <summary>
		/// Регистрирует обработчик для элемента в Dispatcher
		/// </summary>
		/// <param name="element">интересующий элемент</param>
		void Handle(XElement element);
	}

	/// <summary>
	/// Представляет фабрика обработчиков IAxe, зависима от реализации LANBEREL.2.View.Factory.View
	/// </summary>
	public interface IAxeFactory {

		/// <summary>        
		/// Получает обработчик аттрибутов и модификаторов
		/// </summary>
		/// <param name="tag">пространство имен начтрибутов</param>
		/// <returns>обработчик аттрибутов в соотвествии с переданным пространством имен</returns>
		IAxe GetAxe(string tag);
	}
}

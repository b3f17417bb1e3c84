using System.IO;

namespace LANBEREL.Repository.DAL.Entities
{
	/// <summary>
	/// Описывает объект, содержащий контент
	/// </summary>
	public interface IContentEntity : IEntity
	{		
	    /// <summary>
	    /// Был ли загружен файл контента
	    /// </summary>
	    bool IsContentChanged { get; }

		/// <summary>
		/// поток
		/// </summary>
		Stream Content {get;}
	}
}

using System;
using System.Collections.Generic;

namespace LANBEREL.Edo.Repository.Package {
	/// <summary>
	/// A package is an enumerable set of files that is also disposable, so disposing it releases
	/// the files it holds.
	/// </summary>
	public interface IPackage : IEnumerable<IPackageFile>, IDisposable {
		/// <summary>
		/// Получает количество файлов в контейнере
		/// </summary>
		int FilesCount { get; }

		/// <summary>
		/// Создает индексированный доступ к файлам пакета обмена
		/// </summary>
		/// <param name="name">Имя файла</param>
		/// <returns></returns>
		IPackageFile this[string name] { get; }

		/// <summary>
		/// Получает имя файла описания пакета
		/// </summary>
		string DescriptionFileName { get; }

		/// <summary>
		/// MainDocumentTypeCode of package in IPackageBuilder.SetupMainDocument method
		/// </summary>
		int MainDocumentTypeCode { get; set; }

		/// <summary>
		/// Create clone of current package
		/// </summary>
		/// <returns>Clone of current package</returns>
		IPackage Clone();

		/// <summary>
		/// Добавляет файл в контейнер пакета
		/// </summary>
		/// <param name="file"></param>
		void AddFile(IPackageFile file);

		/// <summary>
		/// Удаляет файл из контейнера пакета
		/// </summary>
		/// <param name="file"></param>
		/// <returns></returns>
		bool RemoveFile(IPackageFile file);

		/// <summary>
		/// Возвращает файл из пакета
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		IPackageFile GetFile(string name);

		/// <summary>
		/// Очищает файлы пакета
		/// </summary>
		void Reset();

		/// <summary>
		/// Возвращает файл с описанием пакета. 
		/// </summary>
		/// <returns></returns>
		IPackageFile GetDescriptionFile();
	}
}

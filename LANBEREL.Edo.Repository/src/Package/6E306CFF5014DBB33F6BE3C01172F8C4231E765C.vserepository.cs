using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

using LANBEREL.Utility.Extensions;

namespace LANBEREL.Edo.Repository.Package
{
  /// <summary>
  /// Пакет.
  /// </summary>
  public abstract class Package : IPackage
  {
    /// <summary>
    /// Файлы.
    /// </summary>
    protected Dictionary<string, IPackageFile> _files;
    /// <summary>
    /// Основной код документа.
    /// </summary>
    private int _mainDocCode;

    #region IPackage

    /// <summary>
    /// Имя файла описания пакета.
    /// </summary>
    public abstract string DescriptionFileName { get; }

    /// <summary>
    /// Основной код документа.
    /// </summary>
    public int MainDocumentTypeCode
    {
      get { return this._mainDocCode; }
      set { this._mainDocCode = value; }
    }

    /// <summary>
    /// Each package type supplies its own deep copy.
    /// </summary>
    public abstract IPackage Clone();

    #endregion IPackage

    #region Конструкторы

    /// <summary>
    /// Конструктор.
    /// </summary>
    /// <param name="mainDocCode">Основной код документа.</param>
    public Package(int mainDocCode)
    {
      // Files are keyed by name, so a package never holds two files with the same name.
      this._files = new Dictionary<string, IPackageFile>();
      this._isDisposed = false;
      this._mainDocCode = mainDocCode;
    }

    #endregion Конструкторы

    #region Методы

    /// <summary>
    /// Кол-во файлов.
    /// </summary>
    public int FilesCount
    {
      // Counts distinct file names, since adding a file with an existing name replaces it.
      get { return this._files.Count; }
    }

    #endregion Методы

    #region Индексаторы

    /// <summary>
    /// Получить файл по имени.
    /// </summary>
    /// <param name="name">Имя файла.</param>
    /// <returns>Файл, если найден; иначе null.</returns>
    public IPackageFile this[string name]
    {
      // Нельзя использовать int-индексатор
      // т.к. при разборе XML можно не учитывать порядок файлов в каталоге...
      get { return this.GetFile( name ); }
    }

    #endregion Индексаторы

    #region IEnumerable<IPackageFile>

    /// <summary>
    /// Текущий перечислитель.
    /// </summary>
    /// <returns>Перечислитель.</returns>
    public IEnumerator<IPackageFile> GetEnumerator()
    {
      return this._files.Values.GetEnumerator();
    }

    #endregion IEnumerable<IPackageFile>

    #region IEnumerable

    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.GetEnumerator();
    }

    #endregion IEnumerable

    #region IDisposable

    /// <summary>
    /// Признак освобождения ресурсов.
    /// </summary>
    private bool _isDisposed;

    /// <summary>
    /// Освободить ресурсы
    /// </summary>
    public void Dispose()
    {
      // Repeated Dispose calls do nothing after the first, so files are disposed only once.
      if ( !this._isDisposed )
      {
        // The package owns its files and disposes every one of them.
        foreach ( KeyValuePair<string, IPackageFile> file in this._files)
          file.Value.Dispose();
        this._isDisposed = true;
      }
      return;
    }

    #endregion IDisposable

    #region Публичные методы

    /// <summary>
    /// Получить файл описания пакета.
    /// </summary>
    public IPackageFile GetDescriptionFile()
    {
      // Falls back to the same name with an upper-case ".XML" extension; lookup is case-sensitive,
      // so "packageDescription.xml" and "packageDescription.XML" are different keys.
      return this.GetFile( this.DescriptionFileName ) ?? this.GetFile( Path.ChangeExtension( this.DescriptionFileName, ".XML" ) );
    }

    /// <summary>
    /// Получить файл по имени.
    /// </summary>
    /// <param name="name">Имя файла.</param>
    /// <returns>Файл, если найден; иначе null.</returns>
    public IPackageFile GetFile( string name )
    {
      // Null or empty names return null instead of throwing from the dictionary.
      if ( name.IsNullEmpty() )
        return null;

      IPackageFile file = null;
      this._files.TryGetValue( name, out file );
      return file;
    }

    /// <summary>
    /// Добавить файл (файл с тем же именем заменяется).
    /// </summary>
    /// <param name="file">Файл.</param>
    public void AddFile( IPackageFile file )
    {
      // Null files are ignored silently.
      if ( file.IsNull() )
        return;

      // An existing file under the same name is replaced, and the replaced file is not disposed
      // here.
      if ( this._files.ContainsKey( file.Name ) )
      {
        this._files[file.Name] = file;
        return;
      }

      this._files.Add( file.Name, file );
    }

    /// <summary>
    /// Удалить файл.
    /// </summary>
    /// <param name="file">Файл.</param>
    /// <returns>true, если файл удален; иначе false.</returns>
    public bool RemoveFile( IPackageFile file )
    {
      // Removal goes by name, so any file with the same name is removed, not only this instance.
      if ( !this._files.ContainsKey( file.Name ) )
        return false;

      return this._files.Remove( file.Name );
    }

    #endregion Публичные методы

    /// <summary>
    /// Сбросить файлы пакета.
    /// </summary>
    public void Reset()
    {
      // Resets every file, e.g. so their streams can be read again from the start.
      foreach ( KeyValuePair<string, IPackageFile> file in this._files)
      {
        file.Value.Reset();
      }
    }
  }
}

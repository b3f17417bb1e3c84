using System;
using System.Collections.Generic;
using System.Windows;
using System.Threading.Tasks;
using LANBEREL.FormInfrastructure;
using LANBEREL.FormInfrastructure.FormRendering;
using LANBEREL.FormInfrastructure.Interfaces;
using LANBEREL.Utility.Collections;

namespace LANBEREL.WpfFormEngine {
  /// <summary>
  /// T is what a created form is returned as, a UIElement or a task that yields one.
  /// </summary>
  public interface IFormController<T> {
    T CreateForm(byte[] doc, DisplayStyle style);
    T CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams);
    T CreateForm(IEnumerable<IXsdSchema> xsdShemas, string nameXaml, IParamsCatalog<object> formParams, ViewMode mode, byte[] xml);
    T CreateForm(string nameXaml, IParamsCatalog<object> formParams, byte[] xml);

    /// <summary>
    /// Получает ID нумератор созданной формы
    /// </summary>
    string GetDocumentId();
  }

  /// <summary>
  /// Asynchronous variant. Form results come back wrapped in IFormAsyncResult.
  /// </summary>
  public interface IAsyncFormController : IFormController<Task<IFormAsyncResult>> {
	  event EventHandler<ValidationCallbackArgs> ValidationEvent;
    /// <summary>
    /// Конвертирует форму в байтовый массив
    /// </summary>
    /// <param name="needUpdateDocumentId">Обновлять ли данные документа в форме (нумератор и версионность в форме) или не обновлять.</param>
    Task<byte[]> GetDocumentContent(UIElement form, bool needUpdateDocumentId = true);
  }

  /// <summary>
  /// Synchronous variant that returns the form element directly.
  /// </summary>
  public interface IFormController : IFormController<UIElement> {
    byte[] GetDocumentContent(UIElement form);
  }

  /// <summary>
  /// Build, BuildNameController and BuildAsyncController use whichever name creator was registered
  /// beforehand.
  /// </summary>
  public interface IFormControllerBuilder {

    IFormController Build();

    INameController BuildNameController();

    IAsyncFormController  BuildAsyncController();

    /// <summary>
    /// Регистрирует тот или иной тип получения номера документов на форме
    /// В случае, если не регистрировать нумератор, получение данных будет осуществляться следующим alорритмом:
    /// 1) Если задан параметр "ReceiveFromController", то на форме не будет апдейта нумератора.
    /// 2) Если указан параметр имени файла или макета, то на форме не будет апдейта нумератора.
    /// 3) В противном случае на форме создается новый нумератор FormNumerator. Данные на форму так же не выставляются.
    /// </summary>
    IFormControllerBuilder RegistrateNameCreator(IFormNameCreator nameCreator);
  }

  /// <summary>
  /// Internal hook for passing the registered name creator to the built controllers.
  /// </summary>
  internal interface ISetNameCreator {
    void SetNameCreator(IFormNameCreator nameCreator);
  }

  public interface INameController {
    /// <summary>
    /// Метод, возвращающий DocumentId из нумератора.
    /// А используется нумератор или нет - решается на этапе создания формы-билдера.
    /// </summary>
    string GetDocumentId(IParamsCatalog<object> formParams);
  }

  /// <summary>
  /// Error matters when IsSuccess is false. Result holds the form when creation succeeded.
  /// </summary>
  public interface IFormAsyncResult {
    bool IsSuccess {
      get;
    }

    Exception Error {
      get;
    }

    UIElement Result {
      get;
    }
  }
}

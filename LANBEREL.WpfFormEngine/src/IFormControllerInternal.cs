using System.Threading.Tasks;

namespace LANBEREL.WpfFormEngine {
  /// <summary>
  /// Controller resolved by the builder, which passes it the registered name creator.
  /// </summary>
  internal interface IFormControllerInternal : IFormController, ISetNameCreator {
  }

  /// <summary>
  /// Name controller resolved by the builder, which passes it the registered name creator.
  /// </summary>
  internal interface INameControllerInternal : INameController, ISetNameCreator {
  }

  /// <summary>
  /// Asynchronous controller resolved by the builder, which passes it the registered name creator.
  /// </summary>
  internal interface IAsyncFormControllerInternal : IAsyncFormController, ISetNameCreator {
  }
}

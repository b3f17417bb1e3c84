/*
 * Contract for an object that takes event payloads through Handle.
 */
namespace LANBEREL.Utility.Prism
{
	public interface IPracticesEventHandler<TPayload>
	{
		void Handle(TPayload parameter);
	}
}

/*
 * An error contract that adds a way to supply translated text.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	public interface ITranslatedTalmetraError : ITalmetraError
	{
		void SetTranslatedText(string translatedText);
	}
}

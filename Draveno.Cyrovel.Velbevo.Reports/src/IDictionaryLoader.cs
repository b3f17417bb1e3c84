/*
 * Decides whether a dictionary id needs loading, and packs or unpacks byte data.
 */
namespace Draveno.Cyrovel.Velbevo.Reports
{
    public interface IDictionaryLoader
    {
        bool MustBeLoaded(string id);

        byte[] Pack(byte[] sourceData);

        byte[] Unpack(byte[] compressedData);
    }
}

/*
 * Places a dictionary can be stored. Each carries an EnumDescription text equal to its member
 * name.
 */
using LANBEREL.Utility.Reflection;

namespace LANBEREL.DictionaryRepository
{
    public enum DictionaryStoreType
    {
        [EnumDescription("Resource")]
        Resource,
        [EnumDescription("ProgramFolder")]
        ProgramFolder,
        [EnumDescription("FileStoreFolder")]
        FileStoreFolder
    }
}

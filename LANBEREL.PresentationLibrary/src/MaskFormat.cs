/*
 * Enumerates whether masked text includes prompt characters, literals, both or neither.
 */
namespace LANBEREL.PresentationLibrary
{
    public enum MaskFormat
    {
        ExcludePromptAndLiterals,
        IncludeLiterals,
        IncludePrompt,
        IncludePromptAndLiterals,
    }
}

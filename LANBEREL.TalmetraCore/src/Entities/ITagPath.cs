/*
 * Contract for one node in a singly linked chain of tags. NextTag links onward, LastTag finds the
 * tail, and AddLastTag appends a node there.
 */
namespace LANBEREL.TalmetraCore.Entities
{
    public interface ITagPath
    {
        string Tag { get; }

        string Annotation { get; }

        bool? IsRequired { get; }

        bool IsArrayType { get; set; }

        int Position { get; }

        bool IsEndOfPath { get; }

        ITagPath NextTag { get; set; }

		ITagPath LastTag { get; }

		int Depth { get; }

		bool IsAttribute { get; }


		ITagPath AddLastTag(string tag, int position, string annotation, bool? isRequired, bool isArrayType);
    }
}

/*
 * Holds one tag of a path as a node in a singly linked chain. The head starts at depth 1.
 * AddLastTag walks to the tail through LastTag and links a new node one level deeper, so a node's
 * depth equals its place in the chain. A node is an attribute when its tag begins with '@'.
 */
namespace LANBEREL.TalmetraCore.Entities
{
	using System.Xml.Schema;

	public class TagPath : ITagPath
	{
		public TagPath(string tag, int position, string annotation, bool? isRequired, bool isArrayType)
		{
			Tag = tag;
			Position = position;
			Depth = 1;
			this.Annotation = annotation ?? string.Empty;
			this.IsRequired = isRequired;
			this.IsArrayType = isArrayType;
		}

		private TagPath(string tag, int position, string annotation, bool? isRequired, bool isArrayType, int depth)
			: this(tag, position, annotation, isRequired, isArrayType)
		{
			Depth = depth;
		}



		public string Tag { get; private set; }

		public int Position { get; private set; }

		public ITagPath NextTag { get; set; }

		public ITagPath LastTag
		{
			get
			{
				if(this.NextTag == null)
				{
					return this;
				}
				// Recurses node by node to the tail, so finding it, and therefore appending, takes
				// time linear in the chain's length.
				return this.NextTag.LastTag;
			}
		}

		public int Depth { get; set; }

		public bool IsEndOfPath
		{
			get { return this.NextTag == null; }
		}

		public bool IsAttribute
		{
			// The constructor stores tag as given, so a null tag makes this throw.
			get { return this.Tag.StartsWith("@"); }
		}

		public string Annotation { get; private set; }

		public bool? IsRequired { get; private set; }

		public bool IsArrayType { get; set; }



		public ITagPath AddLastTag(string tag, int position, string annotation, bool? isRequired, bool isArrayType)
		{
			ITagPath previouTagPath = this.LastTag;
			// Example: head 'a' at depth 1 with tail 'b' at depth 2. Adding 'c' links it after 'b'
			// at depth 3, and 'c' is what the method returns.
			previouTagPath.NextTag = new TagPath(tag, position, annotation, isRequired, isArrayType, previouTagPath.Depth + 1);
			return previouTagPath.NextTag;
		}

		public static string CropAttributeChar(string tag)
		{
			return tag.Replace("@", string.Empty);
		}
	}
}

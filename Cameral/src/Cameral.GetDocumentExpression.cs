/*
 * Defines immutable expression values for a document query language as F# style unions, with
 * debugger views that show their fields. ParameterExpression wraps one string, and
 * GetDocumentExpression picks a document either by name or by id. Each type orders values with
 * ordinal string comparison and tests equality by value, and its hash agrees with that equality.
 * The nested view classes only read the internal fields of union cases so a debugger can show them
 * under the Item names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;
using Microsoft.FSharp.Reflection;

namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
	public abstract partial class DeclarationExpression
	{
		/// <summary>
		/// Debugger view for GetDocsExpression that shows its single string field as Item.
		/// </summary>
		[SpecialName]
		internal class GetDocsExpressionView
		{
			/// <summary>
			/// Hidden so the debugger shows the Item property rather than the wrapped object
			/// itself.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal GetDocsExpression _obj;

			[DebuggerNonUserCode]
			public GetDocsExpressionView(GetDocsExpression obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
			public string Item
			{
				[DebuggerNonUserCode]
				get { return _obj.item; }
			}
		}

		[SpecialName]
		internal class GetDocExpressionView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal GetDocExpression _obj;

			[DebuggerNonUserCode]
			public GetDocExpressionView(GetDocExpression obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
			public string Item
			{
				[DebuggerNonUserCode]
				get { return _obj.item; }
			}
		}

		/// <summary>
		/// Debugger view for GetDocByPeriodExpression, which has four fields. In each
		/// CompilationMapping attribute, the second number is the case index and the third is the
		/// field position.
		/// </summary>
		[SpecialName]
		internal class GetDocByPeriodExpressionView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal GetDocByPeriodExpression _obj;

			[DebuggerNonUserCode]
			public GetDocByPeriodExpressionView(GetDocByPeriodExpression obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 2, 0), DebuggerNonUserCode]
			public string Item1
			{
				[DebuggerNonUserCode]
				get { return _obj.item1; }
			}

			/// <summary>
			/// May be None, so a missing value shows as an empty option rather than null.
			/// </summary>
			[CompilationMapping(SourceConstructFlags.Field, 2, 1), DebuggerNonUserCode]
			public FSharpOption<Expression> Item2
			{
				[DebuggerNonUserCode]
				get { return _obj.item2; }
			}

			[CompilationMapping(SourceConstructFlags.Field, 2, 2), DebuggerNonUserCode]
			public Expression Item3
			{
				[DebuggerNonUserCode]
				get { return _obj.item3; }
			}

			[CompilationMapping(SourceConstructFlags.Field, 2, 3), DebuggerNonUserCode]
			public Expression Item4
			{
				[DebuggerNonUserCode]
				get { return _obj.item4; }
			}
		}

		/// <summary>
		/// Debugger view for GetDocElementExpression: a document expression plus an F# list of
		/// strings.
		/// </summary>
		[SpecialName]
		internal class GetDocElementExpressionView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal GetDocElementExpression _obj;

			[DebuggerNonUserCode]
			public GetDocElementExpressionView(GetDocElementExpression obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 3, 0), DebuggerNonUserCode]
			public GetDocumentExpression Item1
			{
				[DebuggerNonUserCode]
				get { return _obj.item1; }
			}

			[CompilationMapping(SourceConstructFlags.Field, 3, 1), DebuggerNonUserCode]
			public FSharpList<string> Item2
			{
				[DebuggerNonUserCode]
				get { return _obj.item2; }
			}
		}
	}

	/// <summary>
	/// Single-case union holding one string. Ordering, equality and hashing all depend on that
	/// string alone.
	/// </summary>
	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public class ParameterExpression : IEquatable<ParameterExpression>, IStructuralEquatable, IComparable<ParameterExpression>, IComparable, IStructuralComparable
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal readonly string item;

		/// <summary>
		/// Factory for the only case. The constructor is internal, so code outside the assembly
		/// must create values through this method.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		public static ParameterExpression NewParameterExpression(string item)
		{
			return new ParameterExpression(item);
		}

		[DebuggerNonUserCode]
		internal ParameterExpression(string item)
		{
			this.item = item;
		}

		[CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
		public string Item
		{
			[DebuggerNonUserCode]
			get { return item; }
		}

		/// <summary>
		/// Always 0, because there is only one case.
		/// </summary>
		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Tag
		{
			[DebuggerNonUserCode]
			get { return 0; }
		}

		/// <summary>
		/// Feeds DebuggerDisplay by formatting the value with F#'s structured %A printer, so the
		/// debugger shows the case name and its field.
		/// </summary>
		[SpecialName, DebuggerNonUserCode]
		internal object __DebugDisplay()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<ParameterExpression, string>>(
				new PrintfFormat<FSharpFunc<ParameterExpression, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		/// <summary>
		/// A null argument sorts before this value. Otherwise strings compare by ordinal char
		/// codes, so "B" comes before "a". A null item sorts before any non-null item.
		/// </summary>
		public int CompareTo(ParameterExpression obj)
		{
			if (obj == null)
			{
				return 1;
			}
			return string.CompareOrdinal(this.item, obj.item);
		}

		/// <summary>
		/// Casting an object of any other type throws InvalidCastException. A null argument casts
		/// to null, so the result is 1.
		/// </summary>
		public int CompareTo(object obj)
		{
			return CompareTo((ParameterExpression)obj);
		}

		/// <summary>
		/// The comparer argument is not used, so this gives the same result as
		/// CompareTo(ParameterExpression).
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			ParameterExpression x = (ParameterExpression)obj;
			if (x == null)
			{
				return 1;
			}
			return string.CompareOrdinal(this.item, x.item);
		}

		/// <summary>
		/// The comparer is not used. A null item hashes as 0, so the result is the constant plus
		/// the string's hash. This agrees with Equals, which also compares only the item.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			int itemHash = this.item != null ? this.item.GetHashCode() : 0;
			return -1640531527 + itemHash;
		}

		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// Compares with string.Equals, so two null items count as equal. The comparer argument is
		/// not used.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			ParameterExpression x = obj as ParameterExpression;
			if (x == null)
			{
				return false;
			}
			return string.Equals(this.item, x.item);
		}

		public bool Equals(ParameterExpression obj)
		{
			if (obj == null)
			{
				return false;
			}
			return string.Equals(this.item, obj.item);
		}

		public sealed override bool Equals(object obj)
		{
			ParameterExpression x = obj as ParameterExpression;
			if (x == null)
			{
				return false;
			}
			return Equals(x);
		}
	}

	[Serializable]
	[StructLayout(LayoutKind.Auto, CharSet = CharSet.Auto)]
	[DebuggerDisplay("{__DebugDisplay(),nq}")]
	[CompilationMapping(SourceConstructFlags.SumType)]
	public abstract partial class GetDocumentExpression : IEquatable<GetDocumentExpression>, IStructuralEquatable, IComparable<GetDocumentExpression>, IComparable, IStructuralComparable
	{
		/// <summary>
		/// Internal constructor: the only subclasses are the two nested cases, GetDocumentByName
		/// with tag 0 and GetDocumentById with tag 1. Every method below relies on this to cast by
		/// tag.
		/// </summary>
		[DebuggerNonUserCode]
		internal GetDocumentExpression()
		{
		}

		[CompilationMapping(SourceConstructFlags.UnionCase, 1)]
		public static GetDocumentExpression NewGetDocumentById(string item)
		{
			return new GetDocumentById(item);
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsGetDocumentById
		{
			[DebuggerNonUserCode]
			get { return this is GetDocumentById; }
		}

		/// <summary>
		/// Case 0. By-name values sort before any by-id value.
		/// </summary>
		[CompilationMapping(SourceConstructFlags.UnionCase, 0)]
		public static GetDocumentExpression NewGetDocumentByName(string item)
		{
			return new GetDocumentByName(item);
		}

		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public bool IsGetDocumentByName
		{
			[DebuggerNonUserCode]
			get { return this is GetDocumentByName; }
		}

		/// <summary>
		/// Derived from the runtime type. Any subclass that is not GetDocumentById reports 0, and
		/// the casts below treat it as GetDocumentByName.
		/// </summary>
		[DebuggerNonUserCode, DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public int Tag
		{
			[DebuggerNonUserCode]
			get { return this is GetDocumentById ? 1 : 0; }
		}

		[SpecialName, DebuggerNonUserCode]
		internal object __DebugDisplay()
		{
			return ExtraTopLevelOperators.PrintFormatToString<FSharpFunc<GetDocumentExpression, string>>(
				new PrintfFormat<FSharpFunc<GetDocumentExpression, string>, Unit, string, string, string>("%+0.8A")).Invoke(this);
		}

		/// <summary>
		/// Orders by case first, then by ordinal comparison of the item. For example, ByName("z")
		/// compared with ById("a") gives 0 - 1 = -1.
		/// </summary>
		public int CompareTo(GetDocumentExpression obj)
		{
			if (obj == null)
			{
				return 1;
			}
			int thisTag = this.Tag;
			int objTag = obj.Tag;
			if (thisTag != objTag)
			{
				return thisTag - objTag;
			}
			// Once the tags match, both values are the same case, so casting obj to this value's
			// case is valid.
			if (this is GetDocumentByName)
			{
				return string.CompareOrdinal(((GetDocumentByName)this).item, ((GetDocumentByName)obj).item);
			}
			return string.CompareOrdinal(((GetDocumentById)this).item, ((GetDocumentById)obj).item);
		}

		public int CompareTo(object obj)
		{
			return CompareTo((GetDocumentExpression)obj);
		}

		/// <summary>
		/// Same ordering as CompareTo(GetDocumentExpression). The comparer is ignored, and a
		/// non-union argument throws on the cast.
		/// </summary>
		public int CompareTo(object obj, IComparer comp)
		{
			GetDocumentExpression x = (GetDocumentExpression)obj;
			if (x == null)
			{
				return 1;
			}
			int thisTag = this.Tag;
			int xTag = x.Tag;
			if (thisTag != xTag)
			{
				return thisTag - xTag;
			}
			if (this is GetDocumentByName)
			{
				return string.CompareOrdinal(((GetDocumentByName)this).item, ((GetDocumentByName)x).item);
			}
			return string.CompareOrdinal(((GetDocumentById)this).item, ((GetDocumentById)x).item);
		}

		/// <summary>
		/// Hashes only the item, and a by-id value adds 64 so that ById("a") and ByName("a")
		/// usually differ. For example, with an item hash of h, ByName gives C + h and ById gives C
		/// + h + 64.
		/// </summary>
		public int GetHashCode(IEqualityComparer comp)
		{
			GetDocumentByName byName = this as GetDocumentByName;
			if (byName != null)
			{
				int nameHash = byName.item != null ? byName.item.GetHashCode() : 0;
				return -1640531527 + nameHash;
			}
			GetDocumentById byId = (GetDocumentById)this;
			int idHash = byId.item != null ? byId.item.GetHashCode() : 0;
			// (1 << 6) is 64 and (1 >> 2) is 0, so the case offset is 64.
			return -1640531527 + (idHash + ((1 << 6) + (1 >> 2)));
		}

		public sealed override int GetHashCode()
		{
			return GetHashCode(LanguagePrimitives.GenericEqualityComparer);
		}

		/// <summary>
		/// A tag mismatch returns false before any cast, so values of different cases are never
		/// equal, even when their strings match.
		/// </summary>
		public bool Equals(object obj, IEqualityComparer comp)
		{
			GetDocumentExpression y = obj as GetDocumentExpression;
			if (y == null)
			{
				return false;
			}
			if (this.Tag != y.Tag)
			{
				return false;
			}
			if (this is GetDocumentByName)
			{
				return string.Equals(((GetDocumentByName)this).item, ((GetDocumentByName)y).item);
			}
			return string.Equals(((GetDocumentById)this).item, ((GetDocumentById)y).item);
		}

		/// <summary>
		/// Same rule as the structural overload: same case and string.Equals on the items, where
		/// two nulls count as equal.
		/// </summary>
		public bool Equals(GetDocumentExpression obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (this.Tag != obj.Tag)
			{
				return false;
			}
			if (this is GetDocumentByName)
			{
				return string.Equals(((GetDocumentByName)this).item, ((GetDocumentByName)obj).item);
			}
			return string.Equals(((GetDocumentById)this).item, ((GetDocumentById)obj).item);
		}

		/// <summary>
		/// Any object that is not a GetDocumentExpression, or is null, is unequal. Otherwise the
		/// typed overload decides.
		/// </summary>
		public sealed override bool Equals(object obj)
		{
			GetDocumentExpression x = obj as GetDocumentExpression;
			if (x == null)
			{
				return false;
			}
			return Equals(x);
		}

		/// <summary>
		/// Case 1: names a document by an id string. Its debugger proxy is
		/// GetDocumentByIdDebugView.
		/// </summary>
		[Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(GetDocumentByIdDebugView))]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class GetDocumentById : GetDocumentExpression
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly string item;

			[DebuggerNonUserCode]
			internal GetDocumentById(string item)
			{
				this.item = item;
			}

			[CompilationMapping(SourceConstructFlags.Field, 1, 0), DebuggerNonUserCode]
			public string Item
			{
				[DebuggerNonUserCode]
				get { return item; }
			}
		}

		/// <summary>
		/// Case 0: names a document by a name string. Its debugger proxy is GetDocumentByNameView.
		/// </summary>
		[Serializable]
		[SpecialName]
		[DebuggerTypeProxy(typeof(GetDocumentByNameView))]
		[DebuggerDisplay("{__DebugDisplay(),nq}")]
		public class GetDocumentByName : GetDocumentExpression
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal readonly string item;

			[DebuggerNonUserCode]
			internal GetDocumentByName(string item)
			{
				this.item = item;
			}

			[CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
			public string Item
			{
				[DebuggerNonUserCode]
				get { return item; }
			}
		}

		/// <summary>
		/// Debugger proxy for GetDocumentByName that shows its name string as Item.
		/// </summary>
		[SpecialName]
		internal class GetDocumentByNameView
		{
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal GetDocumentByName _obj;

			[DebuggerNonUserCode]
			public GetDocumentByNameView(GetDocumentByName obj)
			{
				_obj = obj;
			}

			[CompilationMapping(SourceConstructFlags.Field, 0, 0), DebuggerNonUserCode]
			public string Item
			{
				[DebuggerNonUserCode]
				get { return _obj.item; }
			}
		}

		[SpecialName]
		internal partial class GetDocumentByIdDebugView
		{
			/// <summary>
			/// The GetDocumentById value that this proxy shows. It is hidden from the debugger's
			/// own display.
			/// </summary>
			[DebuggerBrowsable(DebuggerBrowsableState.Never)]
			internal GetDocumentById _obj;
		}
	}
}
}

/*
 * Models Boolean expressions as a two-level tree of F#-style union values. A BooleanExpression is
 * either an OrExpression over two HighBooleanExpression operands or a HighBoolExpression wrapping
 * one. A HighBooleanExpression is either an AndExpression over two BoolOperand values or a
 * BOOLOPERANDOP wrapping one. Nodes are built through the static New… factories and never change,
 * because the shown case fields are readonly. Equality and hashing are structural: both check the
 * case tag first, then recurse into the operand types' own Equals and GetHashCode. The
 * ArithmeticExpression part adds an Item accessor and small view classes that re-expose case
 * fields while debugging.
 */
using System;
using Microsoft.FSharp.Core;

namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
    public abstract partial class ArithmeticExpression : System.IEquatable<Cameral.ArithmeticExpression>, System.Collections.IStructuralEquatable
    {
        public partial class HighExpression : Cameral.ArithmeticExpression
        {
            /// <summary>
            /// Exposes the case's single payload. The mapping attribute places it as field 0 of
            /// case 2, the same numbering HighExpressionView uses below, so F# reflection and
            /// pattern matching treat it as that case's first field.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighExpression Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }
        }

        /// <summary>
        /// Debugger view for the SUMM case. It holds the case object and re-exposes its two fields
        /// as properties, so a debugger shows Item1 and Item2 rather than the raw internal fields.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class SumDebugView
        {
            /// <summary>
            /// Field 0 of case 0 is the left operand. It is typed as a whole ArithmeticExpression,
            /// while the right operand is a Cameral.HighExpression, so the two sides have different
            /// types.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.ArithmeticExpression Item1
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighExpression Item2
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item2;
                }
            }

            /// <summary>
            /// Hidden from the debugger so that only the Item properties appear. The constructor
            /// sets it once and does not check it, so reading Item1 or Item2 on a view built from
            /// null throws NullReferenceException.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Cameral.ArithmeticExpression.SUMM _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public SumDebugView(Cameral.ArithmeticExpression.SUMM obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Same view pattern for the SUB case. The mapping indices use case 1 here, against case 0
        /// for SumDebugView, so the two otherwise identical views stay attached to different union
        /// cases.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class SubExpressionView
        {
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.ArithmeticExpression Item1
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item1;
                }
            }

            /// <summary>
            /// Right operand of the SUB case, at case 1 and position 1. The pair of numbers in each
            /// mapping attribute tells F# reflection which case and which position a property
            /// belongs to.
            /// </summary>
            [CompilationMapping(SourceConstructFlags.Field, 1, 1)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighExpression Item2
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item2;
                }
            }

            /// <summary>
            /// Set only by the constructor. It is read directly because the view sits inside
            /// ArithmeticExpression and so can reach the case's internal item fields.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Cameral.ArithmeticExpression.SUB _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public SubExpressionView(Cameral.ArithmeticExpression.SUB obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// View for the HighExpression case. It has one property, matching the single-field case at
        /// mapping index 2.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class HighExpressionView
        {
            [CompilationMapping(SourceConstructFlags.Field, 2, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighExpression Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Cameral.ArithmeticExpression.HighExpression _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public HighExpressionView(Cameral.ArithmeticExpression.HighExpression obj)
            {
                this._obj = obj;
            }
        }
    }

    /// <summary>
    /// Abstract root of the OR-level union. The DebuggerDisplay attribute sends debugger text
    /// through __DebugDisplay, and the SumType mapping marks the class as a union for F#
    /// reflection.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract class BooleanExpression : System.IEquatable<Cameral.BooleanExpression>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// The internal constructor keeps code outside this assembly from deriving new cases.
        /// Outside callers can only obtain OrExpression and HighBoolExpression values through the
        /// two factories.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal BooleanExpression()
        {
        }

        /// <summary>
        /// Case 0 factory. Both operands are stored exactly as given, with no null check. A null
        /// operand therefore surfaces later as a NullReferenceException when Equals or GetHashCode
        /// calls a method on it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Cameral.BooleanExpression NewOrExpression(Cameral.HighBooleanExpression item1, Cameral.HighBooleanExpression item2)
        {
            return new Cameral.BooleanExpression.OrExpression(item1, item2);
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode]
        public bool IsOrExpression
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Tests the runtime type directly rather than reading Tag, so it is true only for
                // OrExpression instances.
                return this is Cameral.BooleanExpression.OrExpression;
            }
        }

        /// <summary>
        /// Case 1 factory: a single HighBooleanExpression with no OR around it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Cameral.BooleanExpression NewHighBoolExpression(Cameral.HighBooleanExpression item)
        {
            return new Cameral.BooleanExpression.HighBoolExpression(item);
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode]
        public bool IsHighBoolExpression
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is Cameral.BooleanExpression.HighBoolExpression;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode]
        public int Tag
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Only the HighBoolExpression test is made. Every other instance, which in
                // practice means OrExpression, reports 0. The equality methods repeat this same
                // split when they compare kinds.
                if (this is Cameral.BooleanExpression.HighBoolExpression)
                {
                    return 1;
                }

                return 0;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            // Formats the value with F#'s structured %A printer using the given flags, so the
            // whole nested tree is rendered. The nq in DebuggerDisplay shows the resulting string
            // without quotes.
            return ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Cameral.BooleanExpression, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Hashes recursively, passing comp down so the caller's comparer decides how the leaf
        /// operands hash. The seed is the case tag: 0 for OR and 1 for the single-operand case.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (this is Cameral.BooleanExpression.OrExpression)
                {
                    Cameral.BooleanExpression.OrExpression orExpression = (Cameral.BooleanExpression.OrExpression)this;
                    int orHash = 0;
                    // Fields are mixed last to first. With a zero seed, the shift terms are 0, so
                    // this first step is just the constant plus item2's hash. That result is then
                    // shifted into the item1 step, which makes the hash depend on operand order:
                    // OR(a,b) and OR(b,a) generally hash differently, just as Equals compares
                    // operands by position.
                    orHash = -1640531527 + (orExpression.item2.GetHashCode(comp) + ((orHash << 6) + (orHash >> 2)));
                    orHash = -1640531527 + (orExpression.item1.GetHashCode(comp) + ((orHash << 6) + (orHash >> 2)));
                    return orHash;
                }

                Cameral.BooleanExpression.HighBoolExpression highBoolExpression = (Cameral.BooleanExpression.HighBoolExpression)this;
                int hash = 1;
                // With seed 1, (1 << 6) + (1 >> 2) is 64 + 0. The result is therefore the constant
                // plus the item's hash plus 64. Int additions wrap on overflow unless the build
                // turns on checked arithmetic.
                hash = -1640531527 + (highBoolExpression.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Uses F#'s generic equality comparer so the plain override hashes exactly as the
            // structural overload does. Sealing it means a case class cannot change hashing away
            // from the sealed Equals it must agree with.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Structural equality under a supplied comparer. Anything that is not a BooleanExpression
        /// gives false. Otherwise the case kinds are compared, and only matching kinds have their
        /// fields compared pairwise through comp.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                Cameral.BooleanExpression booleanExpression = obj as Cameral.BooleanExpression;
                if (booleanExpression != null)
                {
                    int tag;
                    if (this is Cameral.BooleanExpression.HighBoolExpression)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }

                    int otherTag;
                    if (booleanExpression is Cameral.BooleanExpression.HighBoolExpression)
                    {
                        otherTag = 1;
                    }
                    else
                    {
                        otherTag = 0;
                    }

                    // Equal tags are what make the casts below valid. When the tags differ, an OR
                    // node and a single-operand node are never equal, even if the single node
                    // wraps a value equal to one of the OR operands.
                    if (tag == otherTag)
                    {
                        if (this is Cameral.BooleanExpression.OrExpression)
                        {
                            Cameral.BooleanExpression.OrExpression orExpression = (Cameral.BooleanExpression.OrExpression)this;
                            Cameral.BooleanExpression.OrExpression orExpression2 = (Cameral.BooleanExpression.OrExpression)booleanExpression;
                            // && short-circuits, so item2 is compared only after item1 matches. If
                            // this side's item1 is null, the call throws here.
                            return orExpression.item1.Equals(orExpression2.item1, comp) && orExpression.item2.Equals(orExpression2.item2, comp);
                        }

                        // Both tags are 1 at this point, so both sides are HighBoolExpression and
                        // neither cast can fail.
                        Cameral.BooleanExpression.HighBoolExpression highBoolExpression = (Cameral.BooleanExpression.HighBoolExpression)this;
                        Cameral.BooleanExpression.HighBoolExpression highBoolExpression2 = (Cameral.BooleanExpression.HighBoolExpression)booleanExpression;
                        return highBoolExpression.item.Equals(highBoolExpression2.item, comp);
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Same tag-then-fields logic as the comparer overload, but fields use their own typed
        /// Equals with no comparer. This is the path taken by IEquatable callers and by the object
        /// override.
        /// </summary>
        public bool Equals(Cameral.BooleanExpression obj)
        {
            if (this != null)
            {
                // A null argument on a live instance falls through to return false.
                if (obj != null)
                {
                    int tag;
                    if (this is Cameral.BooleanExpression.HighBoolExpression)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }

                    int otherTag;
                    if (obj is Cameral.BooleanExpression.HighBoolExpression)
                    {
                        otherTag = 1;
                    }
                    else
                    {
                        otherTag = 0;
                    }

                    // Same check as in the comparer overload: differing kinds are unequal before
                    // any field is read.
                    if (tag == otherTag)
                    {
                        if (this is Cameral.BooleanExpression.OrExpression)
                        {
                            Cameral.BooleanExpression.OrExpression orExpression = (Cameral.BooleanExpression.OrExpression)this;
                            Cameral.BooleanExpression.OrExpression orExpression2 = (Cameral.BooleanExpression.OrExpression)obj;
                            // Operands are compared by position, so OR(a,b) does not equal OR(b,a)
                            // unless a equals b.
                            return orExpression.item1.Equals(orExpression2.item1) && orExpression.item2.Equals(orExpression2.item2);
                        }

                        Cameral.BooleanExpression.HighBoolExpression highBoolExpression = (Cameral.BooleanExpression.HighBoolExpression)this;
                        Cameral.BooleanExpression.HighBoolExpression highBoolExpression2 = (Cameral.BooleanExpression.HighBoolExpression)obj;
                        return highBoolExpression.item.Equals(highBoolExpression2.item);
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Sends any object to the typed overload. A null or any non-BooleanExpression gives false
        /// before the tag check.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Cameral.BooleanExpression booleanExpression = obj as Cameral.BooleanExpression;
            if (booleanExpression != null)
            {
                return this.Equals(booleanExpression);
            }

            return false;
        }

        /// <summary>
        /// OR case, tag 0, holding a left operand in item1 and a right operand in item2. Its
        /// internal constructor leaves NewOrExpression as the way to build one from outside the
        /// assembly, and the debugger shows it through OrExpressionView.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxy(typeof(Cameral.BooleanExpression.OrExpressionView))]
        public class OrExpression : Cameral.BooleanExpression
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal OrExpression(Cameral.HighBooleanExpression item1, Cameral.HighBooleanExpression item2) : base()
            {
                this.item1 = item1;
                this.item2 = item2;
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighBooleanExpression Item1
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighBooleanExpression Item2
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item2;
                }
            }

            /// <summary>
            /// Readonly fields are set once in the constructor, so a node never changes after it is
            /// built. This keeps its hash stable as long as the operand values themselves do not
            /// change.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Cameral.HighBooleanExpression item1;
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Cameral.HighBooleanExpression item2;
        }

        /// <summary>
        /// Single-operand case, tag 1, wrapping one HighBooleanExpression with no OR around it. Its
        /// debugger view is HighBoolExpressionView.
        /// </summary>
        [Serializable]
        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
        [System.Diagnostics.DebuggerTypeProxy(typeof(Cameral.BooleanExpression.HighBoolExpressionView))]
        public class HighBoolExpression : Cameral.BooleanExpression
        {
            [System.Diagnostics.DebuggerNonUserCode]
            internal HighBoolExpression(Cameral.HighBooleanExpression item) : base()
            {
                this.item = item;
            }

            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighBooleanExpression Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this.item;
                }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Cameral.HighBooleanExpression item;
        }

        /// <summary>
        /// Registered above as OrExpression's debugger proxy. It reads the case's internal fields
        /// so the debugger can display them as properties.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class OrExpressionView
        {
            [CompilationMapping(SourceConstructFlags.Field, 0, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighBooleanExpression Item1
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item1;
                }
            }

            [CompilationMapping(SourceConstructFlags.Field, 0, 1)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighBooleanExpression Item2
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item2;
                }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Cameral.BooleanExpression.OrExpression _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public OrExpressionView(Cameral.BooleanExpression.OrExpression obj)
            {
                this._obj = obj;
            }
        }

        /// <summary>
        /// Proxy for HighBoolExpression, exposing its one field as Item.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        internal class HighBoolExpressionView
        {
            [CompilationMapping(SourceConstructFlags.Field, 1, 0)]
            [System.Diagnostics.DebuggerNonUserCode]
            public Cameral.HighBooleanExpression Item
            {
                [System.Diagnostics.DebuggerNonUserCode]
                get
                {
                    return this._obj.item;
                }
            }

            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
            internal Cameral.BooleanExpression.HighBoolExpression _obj;
            [System.Diagnostics.DebuggerNonUserCode]
            public HighBoolExpressionView(Cameral.BooleanExpression.HighBoolExpression obj)
            {
                this._obj = obj;
            }
        }
    }

    [Serializable]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Auto, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
    [System.Diagnostics.DebuggerDisplay("{__DebugDisplay(),nq}")]
    [CompilationMapping(SourceConstructFlags.SumType)]
    public abstract partial class HighBooleanExpression : System.IEquatable<Cameral.HighBooleanExpression>, System.Collections.IStructuralEquatable
    {
        /// <summary>
        /// The internal constructor confines the cases to this assembly. The two factories below
        /// create AndExpression and BOOLOPERANDOP.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        internal HighBooleanExpression()
        {
        }

        /// <summary>
        /// Case 0: an AND over two BoolOperand values, stored as given without a null check.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 0)]
        public static Cameral.HighBooleanExpression NewAndExpression(Cameral.BoolOperand item1, Cameral.BoolOperand item2)
        {
            return new Cameral.HighBooleanExpression.AndExpression(item1, item2);
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode]
        public bool IsAndExpression
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is Cameral.HighBooleanExpression.AndExpression;
            }
        }

        /// <summary>
        /// Case 1: a lone BoolOperand with no AND around it.
        /// </summary>
        [CompilationMapping(SourceConstructFlags.UnionCase, 1)]
        public static Cameral.HighBooleanExpression NewBOOLOPERANDOP(Cameral.BoolOperand item)
        {
            return new Cameral.HighBooleanExpression.BOOLOPERANDOP(item);
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode]
        public bool IsBOOLOPERANDOP
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                return this is Cameral.HighBooleanExpression.BOOLOPERANDOP;
            }
        }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        [System.Diagnostics.DebuggerNonUserCode]
        public int Tag
        {
            [System.Diagnostics.DebuggerNonUserCode]
            get
            {
                // Gives 1 for BOOLOPERANDOP and 0 for every other instance. The equality methods
                // cast according to this two-way split once the tags match.
                if (this is Cameral.HighBooleanExpression.BOOLOPERANDOP)
                {
                    return 1;
                }

                return 0;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        [System.Diagnostics.DebuggerNonUserCode]
        internal object __DebugDisplay()
        {
            return ExtraTopLevelOperators.PrintFormatToString(new Microsoft.FSharp.Core.PrintfFormat<FSharpFunc<Cameral.HighBooleanExpression, string>, Microsoft.FSharp.Core.Unit, string, string, string>("%+0.8A")).Invoke(this);
        }

        /// <summary>
        /// Same recursive mix as BooleanExpression.GetHashCode, seeded with the case tag, with comp
        /// passed down into each BoolOperand's hash.
        /// </summary>
        public int GetHashCode(System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                if (this is Cameral.HighBooleanExpression.AndExpression)
                {
                    Cameral.HighBooleanExpression.AndExpression andExpression = (Cameral.HighBooleanExpression.AndExpression)this;
                    int andHash = 0;
                    // item2 goes in first with a zero seed, then the result is shifted into the
                    // item1 step, so AND(a,b) and AND(b,a) generally hash differently. That
                    // matches Equals, which compares operands by position.
                    andHash = -1640531527 + (andExpression.item2.GetHashCode(comp) + ((andHash << 6) + (andHash >> 2)));
                    andHash = -1640531527 + (andExpression.item1.GetHashCode(comp) + ((andHash << 6) + (andHash >> 2)));
                    return andHash;
                }

                Cameral.HighBooleanExpression.BOOLOPERANDOP bOOLOPERANDOP = (Cameral.HighBooleanExpression.BOOLOPERANDOP)this;
                int hash = 1;
                // Seed 1 contributes 64, so the result is the constant plus the operand's hash
                // plus 64, just as in the single-operand BooleanExpression case.
                hash = -1640531527 + (bOOLOPERANDOP.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                return hash;
            }

            return 0;
        }

        public sealed override int GetHashCode()
        {
            // Routes through F#'s generic equality comparer so the plain and structural hashes
            // agree, keeping this consistent with the sealed Equals below.
            return this.GetHashCode(LanguagePrimitives.GenericEqualityComparer);
        }

        /// <summary>
        /// Gives false for any object that is not a HighBooleanExpression. Otherwise it compares
        /// tags, then fields through comp.
        /// </summary>
        public bool Equals(object obj, System.Collections.IEqualityComparer comp)
        {
            if (this != null)
            {
                Cameral.HighBooleanExpression highBooleanExpression = obj as Cameral.HighBooleanExpression;
                if (highBooleanExpression != null)
                {
                    int tag;
                    if (this is Cameral.HighBooleanExpression.BOOLOPERANDOP)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }

                    int otherTag;
                    if (highBooleanExpression is Cameral.HighBooleanExpression.BOOLOPERANDOP)
                    {
                        otherTag = 1;
                    }
                    else
                    {
                        otherTag = 0;
                    }

                    // Once the tags match, both sides are the same case, so the casts that follow
                    // cannot fail.
                    if (tag == otherTag)
                    {
                        if (this is Cameral.HighBooleanExpression.AndExpression)
                        {
                            Cameral.HighBooleanExpression.AndExpression andExpression = (Cameral.HighBooleanExpression.AndExpression)this;
                            Cameral.HighBooleanExpression.AndExpression andExpression2 = (Cameral.HighBooleanExpression.AndExpression)highBooleanExpression;
                            // item2 is compared only when item1 already matches.
                            return andExpression.item1.Equals(andExpression2.item1, comp) && andExpression.item2.Equals(andExpression2.item2, comp);
                        }

                        Cameral.HighBooleanExpression.BOOLOPERANDOP bOOLOPERANDOP = (Cameral.HighBooleanExpression.BOOLOPERANDOP)this;
                        Cameral.HighBooleanExpression.BOOLOPERANDOP bOOLOPERANDOP2 = (Cameral.HighBooleanExpression.BOOLOPERANDOP)highBooleanExpression;
                        return bOOLOPERANDOP.item.Equals(bOOLOPERANDOP2.item, comp);
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Typed equality without a comparer. IEquatable callers, and the object override below,
        /// end up here.
        /// </summary>
        public bool Equals(Cameral.HighBooleanExpression obj)
        {
            if (this != null)
            {
                if (obj != null)
                {
                    int tag;
                    if (this is Cameral.HighBooleanExpression.BOOLOPERANDOP)
                    {
                        tag = 1;
                    }
                    else
                    {
                        tag = 0;
                    }

                    int otherTag;
                    if (obj is Cameral.HighBooleanExpression.BOOLOPERANDOP)
                    {
                        otherTag = 1;
                    }
                    else
                    {
                        otherTag = 0;
                    }

                    if (tag == otherTag)
                    {
                        if (this is Cameral.HighBooleanExpression.AndExpression)
                        {
                            Cameral.HighBooleanExpression.AndExpression andExpression = (Cameral.HighBooleanExpression.AndExpression)this;
                            Cameral.HighBooleanExpression.AndExpression andExpression2 = (Cameral.HighBooleanExpression.AndExpression)obj;
                            // Positional comparison of both operands, each using its own typed
                            // Equals.
                            return andExpression.item1.Equals(andExpression2.item1) && andExpression.item2.Equals(andExpression2.item2);
                        }

                        Cameral.HighBooleanExpression.BOOLOPERANDOP bOOLOPERANDOP = (Cameral.HighBooleanExpression.BOOLOPERANDOP)this;
                        Cameral.HighBooleanExpression.BOOLOPERANDOP bOOLOPERANDOP2 = (Cameral.HighBooleanExpression.BOOLOPERANDOP)obj;
                        return bOOLOPERANDOP.item.Equals(bOOLOPERANDOP2.item);
                    }

                    return false;
                }

                return false;
            }

            return obj == null;
        }

        /// <summary>
        /// Only another HighBooleanExpression can be equal. Null and other types give false without
        /// a tag check.
        /// </summary>
        public sealed override bool Equals(object obj)
        {
            Cameral.HighBooleanExpression highBooleanExpression = obj as Cameral.HighBooleanExpression;
            if (highBooleanExpression != null)
            {
                return this.Equals(highBooleanExpression);
            }

            return false;
        }
    }
}
}

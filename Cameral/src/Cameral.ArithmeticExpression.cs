/*
 * Defines two immutable, left-nested expression trees: one for products and quotients, and one for
 * sums and differences. Both are laid out as F# discriminated unions through CompilationMapping
 * attributes, so F# reflection and %A printing can read them. An ArithmeticExpression chain ends
 * on its left in a case that wraps a Cameral.HighExpression, and each HighExpression chain ends on
 * its left in an OPERANDOP leaf, so a+b*c can be held as SUMM(HighExpression(OPERANDOP a),
 * MULTIPLY(OPERANDOP b, c)). Equality works the same way on both types: give each side a case
 * number, reject different cases, then compare fields left to right, recursing down the nested
 * left side. ArithmeticExpression also mixes its case number with its children's hashes, and each
 * case class points the debugger at a view class that stands in for its hidden fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.FSharp.Core;

namespace LANBEREL.CameralLangEngine
{
public static partial class Cameral
{
    
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public abstract partial class HighExpression : global::System.IEquatable<HighExpression>, global::System.Collections.IStructuralEquatable {
        
        /// <summary>
        /// Product node. Item1 is the expression built so far and Item2 is the next operand, so
        /// chains nest to the left: a*b*c is MULTIPLY(MULTIPLY(OPERANDOP a, b), c).
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(HighExpression.MultiplyDebugView))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class MULTIPLY : HighExpression {
            
            /// <summary>
            /// Running left side of the product. For a*b*c it holds MULTIPLY(OPERANDOP a, b). It is
            /// hidden from browsing, so the debugger shows it through MultiplyDebugView as Item1.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly HighExpression item1;
            
            /// <summary>
            /// The right side is typed as Operand rather than HighExpression, so each MULTIPLY node
            /// adds exactly one operand to the chain.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Operand item2;
            
            /// <summary>
            /// Internal, so only code in this assembly can build product nodes. Both references are
            /// stored as given, with no validation.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal MULTIPLY(HighExpression item1, Operand item2) {
                // Both fields are readonly, so the node cannot be changed through them after this
                // constructor returns.
                this.item1 = item1;
                this.item2 = item2;
            }
            
            /// <summary>
            /// The Field attribute arguments are case index and field index. Reflection over the
            /// union uses them, so they must match the case order used in Equals.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public HighExpression Item1 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this.item1;
                }
            }
            
            /// <summary>
            /// Case 0, field 1: F# reflection reads this as the second field of MULTIPLY, after
            /// Item1.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Operand Item2 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this.item2;
                }
            }
        }
        
        /// <summary>
        /// Quotient node with the same shape as MULTIPLY: the left side is the running expression
        /// and the right side is a single operand.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(HighExpression.DivideDebugView))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class DIVIDEOP : HighExpression {
            
            /// <summary>
            /// Same role as MULTIPLY.item1: the chain divided so far. For a/b/c this field holds
            /// DIVIDEOP(OPERANDOP a, b), and item2 holds c.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly HighExpression item1;
            
            /// <summary>
            /// Divisor for this step. The left nesting means the tree shape groups a/b/c as
            /// (a/b)/c, not a/(b/c).
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Operand item2;
            
            /// <summary>
            /// Internal like the other case constructors. Each field is assigned once here and
            /// cannot be reassigned, because it is readonly.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal DIVIDEOP(HighExpression item1, Operand item2) {
                this.item1 = item1;
                this.item2 = item2;
            }
            
            /// <summary>
            /// Case index 1 in these Field attributes must stay in step with the tag 1 that Equals
            /// assigns to DIVIDEOP.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public HighExpression Item1 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this.item1;
                }
            }
            
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Operand Item2 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this.item2;
                }
            }
        }
        
        /// <summary>
        /// Leaf case that wraps a single operand. Every product or quotient chain ends in one of
        /// these on its far left.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(HighExpression.LeafDebugView))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class OPERANDOP : HighExpression {
            
            /// <summary>
            /// Sole payload of the leaf. Equals on two OPERANDOP nodes comes down to Operand's own
            /// Equals on this field.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Operand item;
            
            /// <summary>
            /// Wraps the operand without checking it. Nothing here rejects a null operand.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal OPERANDOP(Operand item) {
                this.item = item;
            }
            
            /// <summary>
            /// Case 2, field 0. The leaf has a single field, so there is no Item2, and its property
            /// is named Item rather than Item1.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Operand Item {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this.item;
                }
            }
        }
        
        /// <summary>
        /// The debugger shows this view instead of the node because the fields are hidden from
        /// browsing.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class MultiplyDebugView {
            
            /// <summary>
            /// The node being inspected. It is itself hidden, so the debugger lists only the Item1
            /// and Item2 properties below it.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal MULTIPLY _obj;
            
            /// <summary>
            /// The debugger passes in the MULTIPLY under inspection, because MULTIPLY names this
            /// class in its DebuggerTypeProxy attribute.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public MultiplyDebugView(HighExpression.MULTIPLY obj) {
                this._obj = obj;
            }
            
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public HighExpression Item1 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    // Reads the internal field directly. This works because the view sits inside
                    // HighExpression and in the same assembly.
                    return this._obj.item1;
                }
            }
            
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Operand Item2 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this._obj.item2;
                }
            }
        }
        
        /// <summary>
        /// Debugger proxy for DIVIDEOP. It is built the same way as MultiplyDebugView and exposes
        /// the same two fields, marked with case index 1.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class DivideDebugView {
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal DIVIDEOP _obj;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public DivideDebugView(HighExpression.DIVIDEOP obj) {
                // Holds the divide node so the properties below can read its internal fields.
                this._obj = obj;
            }
            
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public HighExpression Item1 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this._obj.item1;
                }
            }
            
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Operand Item2 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this._obj.item2;
                }
            }
        }
        
        /// <summary>
        /// Debugger proxy for OPERANDOP. It exposes only the wrapped operand, since the leaf has
        /// one field.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        internal class LeafDebugView {
            
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal OPERANDOP _obj;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public LeafDebugView(HighExpression.OPERANDOP obj) {
                // The debugger supplies the OPERANDOP named in that class's DebuggerTypeProxy
                // attribute.
                this._obj = obj;
            }
            
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 2, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Operand Item {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this._obj.item;
                }
            }
        }
        
        /// <summary>
        /// Two high expressions are equal only when they are the same case with equal fields,
        /// compared in order. Fields are compared with their own Equals, so every field must be
        /// non-null for this to return normally.
        /// </summary>
        public bool Equals(HighExpression obj) {
            // The final else branch treats a null receiver as equal only to a null argument.
            if (this != null) {
                // A null argument is never equal to a non-null node.
                if (obj != null) {
                    int tag1;
                    HighExpression self;
                    HighExpression.MULTIPLY multiply;
                    HighExpression.MULTIPLY otherMultiply;
                    HighExpression.DIVIDEOP divide;
                    HighExpression.DIVIDEOP otherDivide;
                    HighExpression.OPERANDOP operand;
                    HighExpression.OPERANDOP otherOperand;
                    self = this;
                    // Case numbers here follow the union case indices in the Field attributes:
                    // MULTIPLY 0, DIVIDEOP 1, OPERANDOP 2. Anything that is neither OPERANDOP nor
                    // DIVIDEOP counts as MULTIPLY.
                    if ((self is HighExpression.OPERANDOP)) {
                        // OPERANDOP is tested first. A node is exactly one of the three case
                        // classes, so the order of these tests does not change the number
                        // assigned.
                        tag1 = 2;
                    }
                    else {
                        if ((self is HighExpression.DIVIDEOP)) {
                            tag1 = 1;
                        }
                        else {
                            tag1 = 0;
                        }
                    }
                    int tag2;
                    HighExpression target;
                    target = obj;
                    // The argument gets its case number by the same rules, so both sides use one
                    // numbering before they are compared.
                    if ((target is HighExpression.OPERANDOP)) {
                        tag2 = 2;
                    }
                    else {
                        if ((target is HighExpression.DIVIDEOP)) {
                            tag2 = 1;
                        }
                        else {
                            tag2 = 0;
                        }
                    }
                    // Differing cases return false before any cast, so the casts below can assume
                    // both sides are the same subclass.
                    if ((tag1 == tag2)) {
                        HighExpression selfCase;
                        selfCase = this;
                        if ((selfCase is HighExpression.DIVIDEOP)) {
                            // These casts succeed because equal tags mean obj is a DIVIDEOP as
                            // well.
                            divide = ((HighExpression.DIVIDEOP)this);
                            otherDivide = ((HighExpression.DIVIDEOP)obj);
                            // The right operand is compared only when the left sides match. For a
                            // chain like a*b*c, that walks down the nested left side first.
                            if (divide.item1.Equals(otherDivide.item1)) {
                                // Worked case: for a/b against a/c, the left sides OPERANDOP a
                                // match, so the answer comes from comparing b with c here.
                                return divide.item2.Equals(otherDivide.item2);
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            if ((selfCase is HighExpression.OPERANDOP)) {
                                operand = ((HighExpression.OPERANDOP)this);
                                otherOperand = ((HighExpression.OPERANDOP)obj);
                                // For leaves, the whole comparison is the comparison of the
                                // wrapped operands.
                                return operand.item.Equals(otherOperand.item);
                            }
                            else {
                                // MULTIPLY is the fallback branch, so a new case added without its
                                // own branch here would be cast to MULTIPLY and throw.
                                multiply = ((HighExpression.MULTIPLY)this);
                                otherMultiply = ((HighExpression.MULTIPLY)obj);
                                // Same left-first order as DIVIDEOP. For a*b*c against a*b*d, the
                                // nested a*b compares equal first, and then c is compared with d.
                                if (multiply.item1.Equals(otherMultiply.item1)) {
                                    return multiply.item2.Equals(otherMultiply.item2);
                                }
                                else {
                                    return false;
                                }
                            }
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                // Reached only with a null receiver. It returns true only when obj is null too.
                return (object.ReferenceEquals(obj, null));
            }
        }
        
        /// <summary>
        /// A null or a value of any other type compares unequal. The typed overload does the real
        /// comparison.
        /// </summary>
        public sealed override bool Equals(object obj) {
            HighExpression res;
            // The as-cast yields null both for a null obj and for an object of another type, so
            // the single test below covers both.
            res = (obj as HighExpression);
            if (res == null) {
                return false;
            }
            else {
                // res has static type HighExpression, so this call binds to the typed overload,
                // not back to this method.
                return this.Equals(res);
            }
        }
    }
    
    /// <summary>算数式表達</summary>
    [global::System.Serializable]
    [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Auto, CharSet = global::System.Runtime.InteropServices.CharSet.Auto)]
    [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.SumType)]
    [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
    public abstract partial class ArithmeticExpression : global::System.IEquatable<ArithmeticExpression>, global::System.Collections.IStructuralEquatable {
        
        /// <summary>
        /// The constructor is internal, so code outside the assembly creates values only through
        /// the New* factories and cannot add cases.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal ArithmeticExpression() {
        }
        
        /// <summary>足し算</summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 0)]
        public static ArithmeticExpression NewSUMM(ArithmeticExpression item1, Cameral.HighExpression item2) {
            // Builds a sum node. item1 is the sum or difference so far and item2 is the next term,
            // so a+b+c nests as SUMM(SUMM(NewHighExpression(a), b), c).
            return new ArithmeticExpression.SUMM(item1, item2);
        }
        
        /// <summary>足し算</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsSUMM {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get {
                // A runtime type test. It agrees with Tag returning 0 for SUMM.
                return (this is ArithmeticExpression.SUMM);
            }
        }
        
        /// <summary>引き算</summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 1)]
        public static ArithmeticExpression NewSUB(ArithmeticExpression item1, Cameral.HighExpression item2) {
            // Difference node with the same shape as SUMM. a-b-c becomes
            // SUB(SUB(NewHighExpression(a), b), c), which groups as (a-b)-c.
            return new ArithmeticExpression.SUB(item1, item2);
        }
        
        /// <summary>引き算</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsSUB {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get {
                return (this is ArithmeticExpression.SUB);
            }
        }
        
        /// <summary>
        /// Case 2 wraps one high expression. It is the left end of every sum or difference chain.
        /// </summary>
        [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.UnionCase, 2)]
        public static ArithmeticExpression NewHighExpression(Cameral.HighExpression item) {
            // Here the bare HighExpression means the nested case class, so this wraps the outer
            // Cameral.HighExpression argument in the case that shares its short name.
            return new ArithmeticExpression.HighExpression(item);
        }
        
        /// <summary>
        /// True only for the wrapping case, not for SUMM or SUB, even though their right sides also
        /// hold a Cameral.HighExpression.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public bool IsHighExpression {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get {
                return (this is ArithmeticExpression.HighExpression);
            }
        }
        
        /// <summary>
        /// Tag values match the UnionCase indices: SUMM 0, SUB 1, HighExpression 2. Any other
        /// subclass would report 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        public int Tag {
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            get {
                ArithmeticExpression self;
                self = this;
                // HighExpression is tested before SUB. Neither class derives from the other, so
                // the order does not change the result.
                if ((self is ArithmeticExpression.HighExpression)) {
                    return 2;
                }
                else {
                    if ((self is ArithmeticExpression.SUB)) {
                        return 1;
                    }
                    else {
                        return 0;
                    }
                }
            }
        }
        
        /// <summary>
        /// The DebuggerDisplay strings on these types call this method, and nq tells the debugger
        /// not to put quotes around the returned text.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
        internal object __DebugDisplay() {
            // Formats the value with F# %A structural printing for the debugger display. The +
            // flag includes non-public detail, and 0.8 limits width and depth so deep chains stay
            // short.
            return global::Microsoft.FSharp.Core.ExtraTopLevelOperators.PrintFormatToString<global::Microsoft.FSharp.Core.FSharpFunc<ArithmeticExpression, string>>(new global::Microsoft.FSharp.Core.PrintfFormat<global::Microsoft.FSharp.Core.FSharpFunc<ArithmeticExpression, string>,global::Microsoft.FSharp.Core.Unit,string,string,string>("%+0.8A")).Invoke(this);
        }
        
        /// <summary>
        /// The seed is the case tag, so SUMM and SUB with equal children still hash differently.
        /// Each step computes num = -1640531527 + childHash + (num &lt;&lt; 6) + (num &gt;&gt; 2).
        /// For example, SUB starts at num = 1, so its first step adds 64 + 0: num = -1640531527 +
        /// h(item2) + 64. Overflow wraps in an unchecked context.
        /// </summary>
        public int GetHashCode(global::System.Collections.IEqualityComparer comp) {
            // Only a non-null receiver is hashed. The else branch returns 0.
            if (this != null) {
                int hash;
                int tag1;
                ArithmeticExpression self;
                ArithmeticExpression.SUMM sum;
                ArithmeticExpression.SUB sub;
                ArithmeticExpression.HighExpression high;
                // Placeholder start value. Each branch below overwrites hash with its own case
                // number before mixing.
                hash = 0;
                self = this;
                // This tag test checks SUB before HighExpression, the reverse of Tag. The outcome
                // is the same, because each object is exactly one case.
                if ((self is ArithmeticExpression.SUB)) {
                    tag1 = 1;
                }
                else {
                    if ((self is ArithmeticExpression.HighExpression)) {
                        tag1 = 2;
                    }
                    else {
                        tag1 = 0;
                    }
                }
                // Tag 0 is SUMM here, matching the Tag property and the UnionCase index.
                if ((tag1 == 0)) {
                    sum = ((ArithmeticExpression.SUMM)this);
                    // SUMM's seed is 0, so both shifts give 0 and the first step is just hash =
                    // -1640531527 + h(item2).
                    hash = 0;
                    // Item2 is mixed in before item1. Changing this order changes every hash, so
                    // any stored hashes would no longer match.
                    hash = -1640531527 + (sum.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    // The second step mixes in the running value. (hash << 6) drops high bits, and
                    // (hash >> 2) is an arithmetic shift that copies the sign bit, so a negative
                    // intermediate stays negative in that term.
                    hash = -1640531527 + (sum.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                    return hash;
                }
                else {
                    if ((tag1 == 1)) {
                        sub = ((ArithmeticExpression.SUB)this);
                        // Seed 1 makes the first step 64 larger than SUMM's for equal children, so
                        // the two cases hash apart from the first step on.
                        hash = 1;
                        hash = -1640531527 + (sub.item2.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        // As in SUMM, item1 is mixed last. It recurses into the rest of the left
                        // chain, so every term of the chain feeds the final hash.
                        hash = -1640531527 + (sub.item1.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                    else {
                        // Only one field to mix, so the result depends on the seed 2 and the
                        // wrapped expression's hash.
                        high = ((ArithmeticExpression.HighExpression)this);
                        hash = 2;
                        // With seed 2, (2 << 6) is 128 and (2 >> 2) is 0, so the result is
                        // -1640531527 + h(item) + 128.
                        hash = -1640531527 + (high.item.GetHashCode(comp) + ((hash << 6) + (hash >> 2)));
                        return hash;
                    }
                }
            }
            else {
                return 0;
            }
        }
        
        /// <summary>
        /// The plain hash uses F# generic equality for the children, which keeps it consistent with
        /// Equals(object) for values built from these types.
        /// </summary>
        public sealed override int GetHashCode() {
            // Delegates to the comparer-taking overload above, so both hash paths mix the children
            // in the same order with the same seeds.
            return this.GetHashCode(global::Microsoft.FSharp.Core.LanguagePrimitives.GenericEqualityComparer);
        }
        
        /// <summary>
        /// This is the structural equality used by F# comparers. It passes comp down to the
        /// children, unlike Equals(ArithmeticExpression), which calls the children's own Equals.
        /// </summary>
        public bool Equals(object obj, global::System.Collections.IEqualityComparer comp) {
            if (this != null) {
                ArithmeticExpression other;
                // An object that is not an ArithmeticExpression, including null, is unequal, not
                // an error.
                other = (obj as ArithmeticExpression);
                if (other != null) {
                    ArithmeticExpression other2;
                    int tag1;
                    ArithmeticExpression self;
                    other2 = other;
                    self = this;
                    // Case numbers follow the same rules as the Tag property: HighExpression 2,
                    // SUB 1, anything else 0.
                    if ((self is ArithmeticExpression.HighExpression)) {
                        tag1 = 2;
                    }
                    else {
                        if ((self is ArithmeticExpression.SUB)) {
                            tag1 = 1;
                        }
                        else {
                            tag1 = 0;
                        }
                    }
                    int tag2;
                    ArithmeticExpression target;
                    target = other2;
                    if ((target is ArithmeticExpression.HighExpression)) {
                        tag2 = 2;
                    }
                    else {
                        if ((target is ArithmeticExpression.SUB)) {
                            tag2 = 1;
                        }
                        else {
                            tag2 = 0;
                        }
                    }
                    // The cases must match before the casts below; otherwise the casts would
                    // throw.
                    if ((tag1 == tag2)) {
                        ArithmeticExpression selfCase;
                        selfCase = this;
                        // Left side first. The right side is compared only if the left sides are
                        // equal.
                        if ((selfCase is ArithmeticExpression.SUB)) {
                            ArithmeticExpression.SUB sub = ((ArithmeticExpression.SUB)this);
                            ArithmeticExpression.SUB otherSub = ((ArithmeticExpression.SUB)other2);
                            // item1 is another ArithmeticExpression, so this recursion walks down
                            // the left chain one node per call, and its depth grows with the
                            // number of terms.
                            if (sub.item1.Equals(otherSub.item1, comp)) {
                                // item2 is a Cameral.HighExpression, compared through its
                                // comparer-taking Equals with the same comp, so one comparer
                                // governs the whole tree.
                                return sub.item2.Equals(otherSub.item2, comp);
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            if ((selfCase is ArithmeticExpression.HighExpression)) {
                                ArithmeticExpression.HighExpression high = ((ArithmeticExpression.HighExpression)this);
                                ArithmeticExpression.HighExpression otherHigh = ((ArithmeticExpression.HighExpression)other2);
                                // The wrapping case has one field, so its result is the comparison
                                // of the wrapped expressions under comp.
                                return high.item.Equals(otherHigh.item, comp);
                            }
                            else {
                                // SUMM is the fallback case. It is reached for any tag that is not
                                // SUB or HighExpression.
                                ArithmeticExpression.SUMM sum = ((ArithmeticExpression.SUMM)this);
                                ArithmeticExpression.SUMM otherSum = ((ArithmeticExpression.SUMM)other2);
                                // Same left-first short circuit as SUB. Unequal left chains return
                                // false without looking at item2.
                                if (sum.item1.Equals(otherSum.item1, comp)) {
                                    return sum.item2.Equals(otherSum.item2, comp);
                                }
                                else {
                                    return false;
                                }
                            }
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                // Only a null receiver gets here. It is equal only to a null argument.
                return (object.ReferenceEquals(obj, null));
            }
        }
        
        /// <summary>
        /// Typed equality: same case and equal fields, with item1 checked before item2. The fields
        /// are dereferenced, so they must not be null.
        /// </summary>
        public bool Equals(ArithmeticExpression obj) {
            if (this != null) {
                // A null argument gives false whenever the receiver is non-null.
                if (obj != null) {
                    int tag1;
                    ArithmeticExpression self;
                    ArithmeticExpression.SUMM sum;
                    ArithmeticExpression.SUMM otherSum;
                    ArithmeticExpression.SUB sub;
                    ArithmeticExpression.SUB otherSub;
                    ArithmeticExpression.HighExpression high;
                    ArithmeticExpression.HighExpression otherHigh;
                    self = this;
                    if ((self is ArithmeticExpression.HighExpression)) {
                        tag1 = 2;
                    }
                    else {
                        if ((self is ArithmeticExpression.SUB)) {
                            tag1 = 1;
                        }
                        else {
                            tag1 = 0;
                        }
                    }
                    int tag2;
                    ArithmeticExpression target;
                    target = obj;
                    // Same numbering as the receiver, so tag1 and tag2 can be compared directly.
                    if ((target is ArithmeticExpression.HighExpression)) {
                        tag2 = 2;
                    }
                    else {
                        if ((target is ArithmeticExpression.SUB)) {
                            tag2 = 1;
                        }
                        else {
                            tag2 = 0;
                        }
                    }
                    // Different cases give false before any field is read or any cast is made.
                    if ((tag1 == tag2)) {
                        ArithmeticExpression selfCase;
                        selfCase = this;
                        if ((selfCase is ArithmeticExpression.SUB)) {
                            sub = ((ArithmeticExpression.SUB)this);
                            otherSub = ((ArithmeticExpression.SUB)obj);
                            // Overload resolution binds item1 to Equals(ArithmeticExpression) and
                            // item2 to the typed Equals(HighExpression), because those are the
                            // fields' static types.
                            if (sub.item1.Equals(otherSub.item1)) {
                                return sub.item2.Equals(otherSub.item2);
                            }
                            else {
                                return false;
                            }
                        }
                        else {
                            if ((selfCase is ArithmeticExpression.HighExpression)) {
                                high = ((ArithmeticExpression.HighExpression)this);
                                otherHigh = ((ArithmeticExpression.HighExpression)obj);
                                // Compares the wrapped expressions with the typed Equals of
                                // Cameral.HighExpression.
                                return high.item.Equals(otherHigh.item);
                            }
                            else {
                                // Fallback: a tag of 0 means SUMM, so this cast matches the tag
                                // test above.
                                sum = ((ArithmeticExpression.SUMM)this);
                                otherSum = ((ArithmeticExpression.SUMM)obj);
                                if (sum.item1.Equals(otherSum.item1)) {
                                    return sum.item2.Equals(otherSum.item2);
                                }
                                else {
                                    return false;
                                }
                            }
                        }
                    }
                    else {
                        return false;
                    }
                }
                else {
                    return false;
                }
            }
            else {
                // Null receiver: equal only when obj is also null.
                return (object.ReferenceEquals(obj, null));
            }
        }
        
        /// <summary>
        /// Any non-ArithmeticExpression argument gives false. This keeps Equals(object) and
        /// GetHashCode() in line with the typed comparison.
        /// </summary>
        public sealed override bool Equals(object obj) {
            ArithmeticExpression res;
            // One as-cast handles both null and values of other types, and either one ends in
            // false below.
            res = (obj as ArithmeticExpression);
            if (res == null) {
                return false;
            }
            else {
                // Binds to Equals(ArithmeticExpression), because res has that static type.
                return this.Equals(res);
            }
        }
        
        /// <summary>足し算</summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(ArithmeticExpression.SumDebugView))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class SUMM : ArithmeticExpression {
            
            /// <summary>
            /// Sum so far. For a+b+c it holds SUMM(NewHighExpression(a), b), and item2 holds c.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly ArithmeticExpression item1;
            
            /// <summary>
            /// The term added at this step. Its type is Cameral.HighExpression, so a sum's right
            /// side is never itself a SUMM or SUB.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Cameral.HighExpression item2;
            
            /// <summary>
            /// Values are built through NewSUMM. The constructor stores both references without
            /// checks.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SUMM(ArithmeticExpression item1, Cameral.HighExpression item2) {
                this.item1 = item1;
                this.item2 = item2;
            }
            
            /// <summary>
            /// Case 0, field 0. This must stay in step with NewSUMM's UnionCase index 0 and the tag
            /// 0 used in Equals and GetHashCode.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public ArithmeticExpression Item1 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this.item1;
                }
            }
            
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 0, 1)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Cameral.HighExpression Item2 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this.item2;
                }
            }
        }
        
        /// <summary>引き算</summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(ArithmeticExpression.SubExpressionView))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public class SUB : ArithmeticExpression {
            
            /// <summary>
            /// Expression the right term is subtracted from. For a-b-c it holds
            /// SUB(NewHighExpression(a), b).
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly ArithmeticExpression item1;
            
            /// <summary>
            /// Subtrahend for this step. Like SUMM.item2, it is always a product-level
            /// Cameral.HighExpression.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Cameral.HighExpression item2;
            
            /// <summary>
            /// Called only through NewSUB from outside this assembly. It stores the arguments as
            /// given.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal SUB(ArithmeticExpression item1, Cameral.HighExpression item2) {
                this.item1 = item1;
                this.item2 = item2;
            }
            
            /// <summary>
            /// Case index 1 matches NewSUB's UnionCase index and the tag 1 used by Tag, Equals and
            /// GetHashCode.
            /// </summary>
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 0)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public ArithmeticExpression Item1 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this.item1;
                }
            }
            
            [global::Microsoft.FSharp.Core.CompilationMappingAttribute(global::Microsoft.FSharp.Core.SourceConstructFlags.Field, 1, 1)]
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            public Cameral.HighExpression Item2 {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
                get {
                    return this.item2;
                }
            }
        }
        
        /// <summary>
        /// This case class shares its name with the outer Cameral.HighExpression. Inside
        /// ArithmeticExpression the bare name means this class, so references to the outer type
        /// must be qualified.
        /// </summary>
        [global::System.Serializable]
        [global::System.Runtime.CompilerServices.SpecialName]
        [global::System.Diagnostics.DebuggerTypeProxyAttribute(typeof(ArithmeticExpression.HighExpressionView))]
        [global::System.Diagnostics.DebuggerDisplayAttribute("{__DebugDisplay(),nq}")]
        public partial class HighExpression : ArithmeticExpression {
            
            /// <summary>
            /// The wrapped product-level expression. Equality and hashing of this case depend only
            /// on it and the seed 2.
            /// </summary>
            [global::System.Diagnostics.DebuggerBrowsableAttribute(global::System.Diagnostics.DebuggerBrowsableState.Never)]
            internal readonly Cameral.HighExpression item;
            
            /// <summary>
            /// Values of this case are created through NewHighExpression, because this constructor
            /// is internal.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute]
            internal HighExpression(Cameral.HighExpression item) {
                // Stores the reference as given. Because the field is readonly, it stays fixed
                // afterwards.
                this.item = item;
            }
        }
    }
}
}

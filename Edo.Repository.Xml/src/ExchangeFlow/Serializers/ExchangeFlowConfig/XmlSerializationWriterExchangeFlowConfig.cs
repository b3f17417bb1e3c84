/*
 * Serializes an ExchangeFlowConfig tree to XML by walking it from the top down. Write7_Flow opens
 * the document and passes the root to Write6, which writes one Exchange element per entry through
 * Write5. Write5 writes Transaction elements through Write4, Write4 writes Package elements
 * through Write3, and Write3 writes Action elements through Write2. Every element is in urn:exflow
 * while its attributes are unqualified. Each method writes all of its attributes before recursing
 * into children, because attributes cannot follow child content. Write7_Flow is the only public
 * writing method, and the private methods share the base writer's output state.
 */
namespace Edo.Repository.Xml.ExchangeFlow.Serializers.ExchangeFlowConfig
{
    using System;
    using System.Xml;
    using System.Xml.Serialization;
    using System.Collections;
    using Edo.Repository.Xml.ExchangeActions;

    /// <remarks/>
    public class XmlSerializationWriterExchangeFlowConfig : System.Xml.Serialization.XmlSerializationWriter
    {
        /// <remarks/>
        public void Write7_Flow(object o)
        {
            // The document start is written first, so a null root still yields a document
            // containing only a Flow element marked nil.
            WriteStartDocument();
            if (o == null)
            {
                WriteNullTagLiteral(@"Flow", @"urn:exflow");
                return;
            }

            TopLevelElement();
            // The root is written as Flow with isNullable true and needType false, so it gets no
            // xsi:type and its runtime type must be exactly ExchangeFlowConfig.
            Write6_ExchangeFlowConfig(@"Flow", @"urn:exflow", ((global::Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig)o), true, false);
        }

        /// <remarks/>
        private void Write6_ExchangeFlowConfig(string n, string ns, global::Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig o, bool isNullable, bool needType)
        {
            // Every Write method handles null the same way: it writes a nil element only when
            // isNullable is true and otherwise writes nothing. Every list loop passes false, so a
            // null entry in any list is silently dropped rather than written as an element.
            if ((object)(o) == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            // This is an exact type check, and it throws for a subclass instance unless needType
            // is set. Every call in this writer passes needType as false, so only the exact
            // declared type at each level can be written.
            if (!needType && (object)(o.GetType()) != (object)(typeof(global::Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig))) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);
            // The if controls only this call. The braced block after it is a plain scope that
            // always runs, and it just keeps the local variable a contained, as do the blocks in
            // the other methods.
            if (needType) WriteXsiType(@"ExchangeFlowConfig", @"urn:exflow");
            {
                System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.ExchangeConfig> a = (System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.ExchangeConfig>)((global::Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig)o).@ExchangesXml;
                // A null ExchangesXml list writes no Exchange children, just like an empty list,
                // and Flow is then emitted with no content.
                if (a != null)
                {
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++)
                    {
                        Write5_ExchangeConfig(@"Exchange", @"urn:exflow", ((global::Edo.Repository.Xml.ExchangeFlow.ExchangeConfig)a[ia]), false, false);
                    }
                }
            }
            // Each Write method closes its own element after its children, so the element nesting
            // follows the object tree.
            WriteEndElement(o);
        }

        /// <remarks/>
        private void Write5_ExchangeConfig(string n, string ns, global::Edo.Repository.Xml.ExchangeFlow.ExchangeConfig o, bool isNullable, bool needType)
        {
            if ((object)(o) == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)(o.GetType()) != (object)(typeof(global::Edo.Repository.Xml.ExchangeFlow.ExchangeConfig))) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ExchangeConfig", @"urn:exflow");
            {
                System.Int32 a = (System.Int32)((global::Edo.Repository.Xml.ExchangeFlow.ExchangeConfig)o).@TypeCodeXml;
                // Value-type attributes are always emitted and are formatted with XmlConvert. For
                // example, TypeCodeXml 0 becomes code="0" and -12 becomes code="-12", so an unset
                // code appears as 0.
                WriteAttribute(@"code", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((System.Int32)(a))));
            }
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.ExchangeConfig)o).@TypeStringXml;
                WriteAttribute(@"type", @"", a);
            }
            {
                System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.TransactionConfig> a = (System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.TransactionConfig>)((global::Edo.Repository.Xml.ExchangeFlow.ExchangeConfig)o).@TransactionsXml;
                if (a != null)
                {
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++)
                    {
                        // The same pattern repeats one level down: each Transaction is written by
                        // Write4 with isNullable false.
                        Write4_TransactionConfig(@"Transaction", @"urn:exflow", ((global::Edo.Repository.Xml.ExchangeFlow.TransactionConfig)a[ia]), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }

        /// <remarks/>
        private void Write4_TransactionConfig(string n, string ns, global::Edo.Repository.Xml.ExchangeFlow.TransactionConfig o, bool isNullable, bool needType)
        {
            if ((object)(o) == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)(o.GetType()) != (object)(typeof(global::Edo.Repository.Xml.ExchangeFlow.TransactionConfig))) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"TransactionConfig", @"urn:exflow");
            {
                // The output attribute order is sender, recipient, code, type and mainDocument,
                // matching the TransactionConfig property order, and the Package children come
                // after all five.
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.TransactionConfig)o).@SenderXml;
                WriteAttribute(@"sender", @"", a);
            }
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.TransactionConfig)o).@RecipientXml;
                WriteAttribute(@"recipient", @"", a);
            }
            {
                System.Int32 a = (System.Int32)((global::Edo.Repository.Xml.ExchangeFlow.TransactionConfig)o).@TypeCodeXml;
                WriteAttribute(@"code", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((System.Int32)(a))));
            }
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.TransactionConfig)o).@TypeStringXml;
                WriteAttribute(@"type", @"", a);
            }
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.TransactionConfig)o).@MainDocumentXml;
                WriteAttribute(@"mainDocument", @"", a);
            }
            {
                System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.PackageRule> a = (System.Collections.Generic.List<Edo.Repository.Xml.ExchangeFlow.PackageRule>)((global::Edo.Repository.Xml.ExchangeFlow.TransactionConfig)o).@RulesXml;
                if (a != null)
                {
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++)
                    {
                        // The element name Package comes from this call, not from the PackageRule
                        // type name.
                        Write3_PackageRule(@"Package", @"urn:exflow", ((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)a[ia]), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }

        /// <remarks/>
        private void Write3_PackageRule(string n, string ns, global::Edo.Repository.Xml.ExchangeFlow.PackageRule o, bool isNullable, bool needType)
        {
            if ((object)(o) == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)(o.GetType()) != (object)(typeof(global::Edo.Repository.Xml.ExchangeFlow.PackageRule))) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"PackageRule", @"urn:exflow");
            {
                // There are ten attributes in a fixed order: the sender and recipient, exchange
                // code and type, transaction code and type, the output and forward flags, then
                // documentType and direction. The Action children follow them.
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@SenderXml;
                WriteAttribute(@"sender", @"", a);
            }
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@RecipientXml;
                WriteAttribute(@"recipient", @"", a);
            }
            {
                System.Int32 a = (System.Int32)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@ExchangeCodeXml;
                WriteAttribute(@"exchangeCode", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((System.Int32)(a))));
            }
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@ExchangeTypeXml;
                WriteAttribute(@"exchange", @"", a);
            }
            {
                System.Int32 a = (System.Int32)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@TransactionCodeXml;
                WriteAttribute(@"transCode", @"", System.Xml.XmlConvert.ToString((global::System.Int32)((System.Int32)(a))));
            }
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@TransactionTypeXml;
                WriteAttribute(@"trans", @"", a);
            }
            {
                // Booleans go through XmlConvert, so OutputXml true is written as output="true"
                // and false as output="false". Both flags are always present because bool has no
                // null.
                System.Boolean a = (System.Boolean)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@OutputXml;
                WriteAttribute(@"output", @"", System.Xml.XmlConvert.ToString((global::System.Boolean)((System.Boolean)(a))));
            }
            {
                System.Boolean a = (System.Boolean)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@ForwardXml;
                WriteAttribute(@"forward", @"", System.Xml.XmlConvert.ToString((global::System.Boolean)((System.Boolean)(a))));
            }
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@DocumentTypeXml;
                WriteAttribute(@"documentType", @"", a);
            }
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@DirectionXml;
                WriteAttribute(@"direction", @"", a);
            }
            {
                System.Collections.Generic.List<global::Edo.Repository.Xml.ExchangeActions.ProcessActionProxy> a = (System.Collections.Generic.List<global::Edo.Repository.Xml.ExchangeActions.ProcessActionProxy>)((global::Edo.Repository.Xml.ExchangeFlow.PackageRule)o).@ActionsXml;
                if (a != null)
                {
                    for (int ia = 0; ia < ((System.Collections.ICollection)a).Count; ia++)
                    {
                        // Each action becomes an Action element carrying the value of its
                        // ActionType.
                        Write2_ProcessActionProxy(@"Action", @"urn:exflow", ((global::Edo.Repository.Xml.ExchangeActions.ProcessActionProxy)a[ia]), false, false);
                    }
                }
            }
            WriteEndElement(o);
        }

        /// <remarks/>
        private void Write2_ProcessActionProxy(string n, string ns, global::Edo.Repository.Xml.ExchangeActions.ProcessActionProxy o, bool isNullable, bool needType)
        {
            if ((object)(o) == null)
            {
                if (isNullable) WriteNullTagLiteral(n, ns);
                return;
            }

            if (!needType && (object)(o.GetType()) != (object)(typeof(global::Edo.Repository.Xml.ExchangeActions.ProcessActionProxy))) throw CreateUnknownTypeException(o);

            WriteStartElement(n, ns, o, false, null);
            if (needType) WriteXsiType(@"ProcessActionProxy", @"urn:flow");
            {
                System.String a = (System.String)((global::Edo.Repository.Xml.ExchangeActions.ProcessActionProxy)o).@ActionType;
                // ActionType is the only member of ProcessActionProxy that this writer emits, and
                // the Action element gets no child content.
                WriteAttribute(@"type", @"", a);
            }
            WriteEndElement(o);
        }

        /// <remarks/>
        protected override void InitCallbacks()
        {
        }
    }
}

/*
 * Maps a CLR type to an XmlSerializer for the tax transport XML types. Most listed types get their
 * own serializer class from the repository serializer namespaces, two get a reflection-built
 * XmlSerializer, and any other type yields null. TaxSerializer and TaxDeserializer call
 * GetSerializer and fall back to new XmlSerializer(type) when it returns null.
 */
using System;
using System.Xml.Serialization;
using TORDALOR.Tax.RepositoryXml;
using TORDALOR.Tax.RepositoryXml.Serializers;
using TORDALOR.Tax.RepositoryXml.Serializers.TaxDescriptionXml;
using TORDALOR.Tax.RepositoryXml.Serializers.BankToGniNoteDescriptionXml;
using TORDALOR.Tax.RepositoryXml.Serializers.SendDateConfirmXml;
using LANBEREL.Tax.Transport.Packages.Xml;

namespace LANBEREL.Tax.Transport
{
    public class CommonSerializerFactory
    {
        /// <summary>
        /// This method is virtual so a subclass can put its own lookup in front. The base version
        /// hands the type straight to GetCommonSerializer.
        /// </summary>
        public virtual XmlSerializer GetSerializer(Type type)
        {
            string fullName = string.Concat(type.Namespace, ".", type.Name);
            return GetCommonSerializer(type);
        }

        /// <summary>
        /// Types are matched by exact identity with ==, so a subclass of a listed type falls
        /// through to null. Every call builds a new serializer instance, and nothing is cached.
        /// </summary>
        protected XmlSerializer GetCommonSerializer(Type t)
        {
            if (t == null)
                return null;

            if (t == typeof(AcceptNotificationXml))
                return new TORDALOR.Tax.RepositoryXml.Serializers.AcceptNotificationXml.AcceptNotificationXmlSerializer();
            if (t == typeof(PackageXml))
                return new TORDALOR.Tax.RepositoryXml.Serializers.PackageXml.PackageXmlSerializer();
            if (t == typeof(Ndfl2DescriptionXml))
                return new TORDALOR.Tax.RepositoryXml.Serializers.Ndfl2DescriptionXml.Ndfl2DescriptionXmlSerializer();
            if (t == typeof(ErrorXml))
                return new TORDALOR.Tax.RepositoryXml.Serializers.ErrorXml.ErrorXmlSerializer();
            if (t == typeof(IonQueryXml))
                return new TORDALOR.Tax.RepositoryXml.Serializers.IonQueryXml.IonQueryXmlSerializer();
            if (t == typeof(LetterDescriptionXml))
                return new TORDALOR.Tax.RepositoryXml.Serializers.LetterDescriptionXml.LetterDescriptionXmlSerializer();
            if (t == typeof(РезультатПриемаПакета))
                return new TORDALOR.Tax.RepositoryXml.Serializers.РезультатПриемаПакета.РезультатПриемаПакетаSerializer();
            if (t == typeof(БанкТип))
                return new TORDALOR.Tax.RepositoryXml.Serializers.БанкТип.БанкТипSerializer();
            if (t == typeof(АбонентТип))
                return new TORDALOR.Tax.RepositoryXml.Serializers.АбонентТип.АбонентТипSerializer();
            if (t == typeof(СтатусПриемаТип))
                return new TORDALOR.Tax.RepositoryXml.Serializers.СтатусПриемаТип.СтатусПриемаТипSerializer();
            if (t == typeof(TaxDescriptionXml))
                return new TaxDescriptionXmlSerializer();
            if (t == typeof(BankToGniNoteDescriptionXml))
                return new BankToGniNoteDescriptionXmlSerializer();
            // ProvCertDocDescriptionXml, and StatementDescriptionXml below, have no dedicated
            // class here. They get an XmlSerializer built by reflection over the type.
            if (t == typeof(ProvCertDocDescriptionXml))
                return new XmlSerializer(t);
            if (t == typeof(InfSoobDescriptionXml))
                return new TORDALOR.Tax.RepositoryXml.Serializers.InfSoobDescriptionXml.InfSoobDescriptionXmlSerializer();
            if (t == typeof(SendDateConfirmXml))
                return new SendDateConfirmXmlSerializer();
            if (t == typeof(StatementDescriptionXml))
                return new XmlSerializer(t);

            // Null is returned for unlisted types, as it is for a null type. Callers treat null as
            // a signal to build their own serializer.
            return null;
        }
    }
}

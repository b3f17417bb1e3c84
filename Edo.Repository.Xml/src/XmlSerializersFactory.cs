using System;
using System.Xml.Serialization;
using LANBEREL.Edo.Repository.Serialization;

namespace Edo.Repository.Xml
{
    /// <summary>
    /// Выдает сериализатор XML для типа: заранее сгенерированный, если он есть в сборке,
    /// иначе построенный по атрибутам сериализации типа.
    /// </summary>
    public class XmlSerializersFactory : ISerializerFactory<XmlSerializer>
    {
        private static readonly XmlSerializerImplementation[] Contracts =
        {
            new Format.IZVPOL.Serializers.Файл.XmlSerializerContract(),
            new Format.IZ_ACCEPT.Serializers.Файл.XmlSerializerContract(),
            new Format.PDOTPR.Serializers.XmlSerializerContract(),
            new Package.Serializers.PackageDescriptionXml.XmlSerializerContract(),
            new ExchangeFlow.Serializers.ExchangeFlowConfig.XmlSerializerContract()
        };

        public XmlSerializer GetSerializer<P>()
        {
            Type type = typeof(P);
            // A package description is read through its interface; its XML class serializes it.
            if (type == typeof(LANBEREL.Edo.Repository.Package.IPackageDescription))
                type = typeof(Package.PackageDescriptionXml);
            // Уведомление об уточнении имеет свой сериализатор без контракта.
            if (type == typeof(Format.UVUTOCH.Файл))
                return new Format.UVUTOCH.Serializers.Файл.ФайлSerializer();

            foreach (XmlSerializerImplementation contract in Contracts)
            {
                if (contract.CanSerialize(type))
                    return contract.GetSerializer(type);
            }
            return new XmlSerializer(type);
        }
    }
}

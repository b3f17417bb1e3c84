/*
 * Picks the XmlSerializer for a type: a dedicated FlowSerializer for Flow, and otherwise whatever
 * the base factory's common lookup returns.
 */
namespace LANBEREL.Tax.Transport {
    using System;
    using Processing;
    using Processing.Serializers.Flow;
    using System.Xml.Serialization;

    public class SerializerFactory : CommonSerializerFactory {
        public override XmlSerializer GetSerializer(Type type) {
            // A null type yields null rather than an exception.
            if (type == null)
                return null;
            
            if (type == typeof(Flow) )
                return new FlowSerializer();
            
            return base.GetCommonSerializer(type);
        }
    }
}

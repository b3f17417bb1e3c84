/*
 * Gives XmlSerializer a lookup for ExchangeFlowConfig, the only type it accepts. One key string
 * ties together the read method name, the write method name and the typed serializer for the Flow
 * root in namespace urn:exflow. The tables are built on first access and kept, while Reader,
 * Writer and GetSerializer return new objects on each call.
 */
namespace Edo.Repository.Xml.ExchangeFlow.Serializers.ExchangeFlowConfig
{
	using System.Collections;
	using System.Xml.Serialization;

	/// <summary>
	/// This class implements a class derived from XmlSerializerImplementation.
	/// It is used by the UnderlyingSystemType XmlSerializer code generation efforts
	/// to support the run-time creation of XmlSerializers in code-generated files.
	/// It allows calls to the XmlSerializer constructors without incurring any Reflection
	/// code generation overhead.
	/// </summary>
	public class XmlSerializerContract : global::System.Xml.Serialization.XmlSerializerImplementation
	{
		private Hashtable readMethods = null;
		public override XmlSerializationReader Reader { get { return new XmlSerializationReaderExchangeFlowConfig(); } }
		private Hashtable writeMethods = null;
		public override XmlSerializationWriter Writer { get { return new XmlSerializationWriterExchangeFlowConfig(); } }
		private Hashtable typedSerializers = null;
		public override System.Collections.Hashtable ReadMethods {
			get {
				if (this.readMethods == null) {
					// The table is filled in a local and stored only while the field is still
					// null, so later calls return the first table that was stored.
					Hashtable _tmp = new Hashtable();
					_tmp["Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig:urn:exflow:Flow:True:"] = @"Read7_Flow";
					if ((this.readMethods == null)) {
						this.readMethods = _tmp;
					}
				}
				return this.readMethods;
			}
		}
		public override System.Collections.Hashtable WriteMethods {
			get {
				if (this.writeMethods == null) {
					Hashtable _tmp = new Hashtable();
					// Must use the same key as ReadMethods and TypedSerializers so that all three
					// resolve to one type.
					_tmp["Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig:urn:exflow:Flow:True:"] = @"Write7_Flow";
					if ((this.writeMethods == null)) {
						this.writeMethods = _tmp;
					}
				}
				return this.writeMethods;
			}
		}
		public override System.Collections.Hashtable TypedSerializers {
			get {
				if (this.typedSerializers == null) {
					Hashtable _tmp = new Hashtable();
					_tmp.Add("Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig:urn:exflow:Flow:True:", new Edo.Repository.Xml.ExchangeFlow.Serializers.ExchangeFlowConfig.ExchangeFlowConfigSerializer());
					if ((this.typedSerializers == null)) {
						this.typedSerializers = _tmp;
					}
				}
				return this.typedSerializers;
			}
		}

		public override System.Boolean CanSerialize(System.Type type)
		{
			// Exact type match only, so a subclass of ExchangeFlowConfig returns false.
			if ((type == typeof(global::Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig))) {
				return true;
			}
			return false;
		}

		public override System.Xml.Serialization.XmlSerializer GetSerializer(System.Type type)
		{
			if ((type == typeof(global::Edo.Repository.Xml.ExchangeFlow.ExchangeFlowConfig))) {
				return new Edo.Repository.Xml.ExchangeFlow.Serializers.ExchangeFlowConfig.ExchangeFlowConfigSerializer();
			}
			// Returns null for any other type, matching CanSerialize.
			return null;
		}
	}
}

/*
 * Loads attachment settings from an XML resource embedded in an assembly and caches them once per
 * concrete subclass type. A subclass supplies the assembly and the resource name through two
 * abstract properties. The Settings getter looks up the instance's runtime type in a static
 * dictionary. On a miss it opens the resource, deserializes it and stores the result.
 */
using LANBEREL.DictionaryRepository;
using System.Xml.Serialization;
using Microsoft.Practices.Prism.Logging;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public abstract class AbstractAttachmentsDispatcher
    {
        /// <summary>
        /// Shared by every subclass and keyed by runtime type, so all instances of one subclass
        /// reuse a single settings object while different subclasses keep separate ones.
        /// </summary>
        private static readonly System.Collections.Generic.Dictionary<System.Type, IAttachmentsSettings> _settingsByType =
            new System.Collections.Generic.Dictionary<System.Type, IAttachmentsSettings>();

        protected IAttachmentsSettings Settings
        {
            get
            {
                // Lazy load on first access, cached separately for each derived type.
                lock (_settingsByType)
                {
                    IAttachmentsSettings settings;
                    if (!_settingsByType.TryGetValue(GetType(), out settings))
                    {
                        // This runs inside the lock, so concurrent first calls for the same type
                        // load the resource once.
                        settings = LoadSettings();
                        _settingsByType[GetType()] = settings;
                    }

                    return settings;
                }
            }
        }

        protected abstract System.Reflection.Assembly SettingsAssembly
        {
            get;
        }

        protected abstract string SettingsResname
        {
            get;
        }

        private AttachmentsSettings Deserialize(System.IO.Stream data)
        {
            var serializer = new XmlSerializer(typeof(AttachmentsSettings));
            return serializer.Deserialize(data) as AttachmentsSettings;
        }

        private AttachmentsSettings LoadSettings()
        {
            AttachmentsSettings ret = new AttachmentsSettings();

            System.IO.Stream stream = this.SettingsAssembly.GetManifestResourceStream(this.SettingsResname);
            // A missing resource leaves the freshly built settings object in place. Its
            // constructor already created an empty DocumentsSettings list, so callers get an empty
            // list, not null.
            if (stream != null)
            {
                ret = Deserialize(stream);
            }

            return ret;
        }
    }
}

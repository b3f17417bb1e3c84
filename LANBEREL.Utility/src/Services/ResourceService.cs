/*
 * Opens a given assembly's embedded resources, either by exact manifest name or by the first name
 * ending with a given suffix, ignoring case.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace LANBEREL.Utility.Services
{
    public class ResourceService : IResourceService
    {
        public Stream GetResourceContentByEndingName(Assembly assembly, string endingName)
        {
            var name = assembly.GetManifestResourceNames()
                .FirstOrDefault(n => n.EndsWith(endingName, StringComparison.OrdinalIgnoreCase));
            // Returns null when no name matches; with several matches, the first in manifest order
            // wins.
            return name == null ? null : assembly.GetManifestResourceStream(name);
        }

        public Stream GetResourceContentByFullName(Assembly assembly, string fullName)
        {
            return assembly.GetManifestResourceStream(fullName);
        }
    }
}

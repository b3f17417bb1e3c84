// Accessor of the tax module's bundled files (the demo mode's sample information-service report),
// in the style of the generated resource classes; the sample report itself is not in the first
// commit, so the entry is blank.
namespace LANBEREL.Resources.Tax {
    public class Files {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Files() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LANBEREL.Resources.Tax.Files", typeof(Files).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static string DemoIonDocument {
            get {
                return ResourceManager.GetString("DemoIonDocument");
            }
        }
    }
}

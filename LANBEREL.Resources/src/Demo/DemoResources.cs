// Accessor of the demo mode's bundled files (the demo certificate), in the style of the generated
// resource classes; the certificate file itself is not in the first commit.
namespace LANBEREL.Resources.Demo {
    public class DemoResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal DemoResources() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LANBEREL.Resources.Demo.DemoResources", typeof(DemoResources).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static byte[] DemoCertificate {
            get {
                return (byte[])ResourceManager.GetObject("DemoCertificate");
            }
        }
    }
}

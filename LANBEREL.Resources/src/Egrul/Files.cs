// Accessor of the register's bundled files (the demo subsystem's sample statement), in the style of
// the generated resource classes; the sample file itself is not in the first commit.
namespace LANBEREL.Resources.Egrul {
    public class Files {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Files() {
        }
        
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LANBEREL.Resources.Egrul.Files", typeof(Files).Assembly);
                }
                return resourceMan;
            }
        }
        
        public static byte[] LorviTecStatement {
            get {
                return (byte[])ResourceManager.GetObject("LorviTecStatement");
            }
        }
    }
}

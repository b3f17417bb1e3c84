/*
 * Splits a slash-separated path into its first segment (Root) and the remaining segments (Nodes);
 * for example, "a/b/c" gives Root "a" and Nodes "b", "c". A null or empty path leaves both null.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Utility.MVVM;

namespace LANBEREL.Infrastructure.Interface.Entities
{
    public class NavigationPathInfo : BaseViewModel
    {
        public NavigationPathInfo(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                var split = path.Split('/');
                Root = split.First();
                Nodes = split.Skip(1);
            }
        }

        public string Root { get; private set; }

        public IEnumerable<string> Nodes { get; private set; }
    }
}

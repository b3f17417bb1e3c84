/*
 * Maps a tag string to its function. Exactly "position()" gives a position function, count(...) in
 * any letter case gives a count function over the inner path, and anything else gives null.
 */
using System.Text.RegularExpressions;

namespace LANBEREL.WpfFormEngine.TagFunction
{
    internal class TagFunctionFactory : ITagFunctionFactory
    {
        public ITagFunction GetTagFunction(string tag)
        {
            if (tag == "position()")
            {
                return new PositionTagFunction();
            }
            // The match is greedy up to the final parenthesis, so count(a(b)) yields the path
            // a(b).
            var regPathEx = new Regex(@"^count\((?<path>.*)\)$", RegexOptions.Compiled | RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
            var pathMath = regPathEx.Match(tag);
            if (pathMath.Success)
            {
                return new CountTagFunction(pathMath.Groups["path"].Value);
            }
            return null;
        }
    }
}

/*
 * Finds gaps between the programs' view models and their WPF views without loading WPF: source
 * files are scanned as text with regular expressions, built assemblies are read as IL with
 * Mono.Cecil, and XAML is read with LINQ to XML. The constructor indexes projects, types, string
 * constants, enum members, interface implementations and using aliases. Run then reads the code
 * (ReadCode) and the XAML (ReadXaml), gives each view its view model types and binding paths, and
 * compares the two sides in numbered checks. Run fills Findings and Skipped, and Report turns them
 * into text, so Run must come first. Every pass shares the private maps filled during reading, and
 * `_model` must be set before each top-level ReadFirst call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Mono.Cecil;

namespace LANBEREL.Shell.Tests
{
    /// <summary>
    /// Reads the programs' sources (C# and XAML of every part) and their built assemblies (Mono.Cecil, so no WPF is
    /// loaded) and lists what the views lack: regions the code shows views in that no XAML hosts, view names navigated
    /// to that no module registers, resource keys read that nothing defines, bindings naming a member that the view's
    /// view model lacks, two-way bindings (said, or by their target property's default) over a member with no public
    /// setter, commands a view model offers (its command properties, and the keys, strings or enum members, it puts in its
    /// command dictionaries: Commands, NodeCommands, ContextMenuCommands, ...) that its view doesn't bind and no code runs
    /// (Commands[key].Execute), forms (UI elements, as a report's visual form) a view model sets that no view showing it
    /// shows (binds, or names in its code), dialog requests a view model raises
    /// that no view showing it binds, and inputs (public setters) that a bound command's CanExecute reads and no view
    /// showing it binds; an input that code sets too (outside its setter and the constructors) is listed apart as set by
    /// code; lists whose rows show their item's type name (no DisplayMemberPath, item template, DataType template in
    /// scope or ToString of the item type); lists bound to a member that nothing sets; and buttons (command sources)
    /// outside the row templates that hand their command a list's selection (SelectedItem of a named list, or a member
    /// of it; a view model property a list's
    /// SelectedItem binds) whose CanExecute or handler reads a member of it before testing it for null, as a command
    /// that always gets its row would; and trees (IConnectionTree views) whose view model isn't an ICompanyConnectionInfo,
    /// through which a company's row reads their counts. What it can't judge (names
    /// computed at run time, bindings with their own source or inside templates, views whose view model is unknown) is
    /// listed apart and doesn't count.
    /// </summary>
    public class ViewsCheck
    {
        /// <summary>
        /// One reported item. Report groups items by Program, then Module, then View, and orders
        /// them by Kind within a view.
        /// </summary>
        public class Finding
        {
            /// <summary>
            /// Where is usually "relative/path:line". For region constants it is the module folder,
            /// and for command properties it is the view model's full name.
            /// </summary>
            public string Kind, Program, Module, View, Text, Where;
        }

        /// <summary>
        /// Only Findings are counted in the report's headline. Skipped holds what the check could
        /// not judge and is listed apart.
        /// </summary>
        public readonly List<Finding> Findings = new List<Finding>();
        public readonly List<Finding> Skipped = new List<Finding>();

        /// <summary>
        /// The solution folder. Every path the check reads comes from under it, which is what lets
        /// Rel cut it off.
        /// </summary>
        private readonly string _root;
        /// <summary>
        /// One Part per project file found one folder below the root, in path order; the tests and
        /// stubs folders are left out.
        /// </summary>
        private readonly List<Part> _parts = new List<Part>();
        /// <summary>
        /// Every type of every built assembly, keyed by full name with '/' (nested types) turned
        /// into '.', so x:Class, clr-namespace and source names match. A later assembly with the
        /// same full name replaces an earlier one.
        /// </summary>
        private readonly Dictionary<string, TypeDefinition> _types = new Dictionary<string, TypeDefinition>();
        /// <summary>
        /// "ShortType.Field" maps to the distinct (assembly, value) pairs found. One short class
        /// name can hold different values in different assemblies, so Value prefers the using
        /// part's own assembly.
        /// </summary>
        private readonly Dictionary<string, List<Tuple<string, string>>> _consts = new Dictionary<string, List<Tuple<string, string>>>();
        /// <summary>
        /// Using-alias name maps to the last segment of the aliased name. The map is shared by all
        /// files, so the last file read wins for a reused alias.
        /// </summary>
        private readonly Dictionary<string, string> _aliases = new Dictionary<string, string>();
        /// <summary>
        /// Interface full name maps to the concrete classes that implement it, directly or through
        /// a base class.
        /// </summary>
        private readonly Dictionary<string, List<TypeDefinition>> _implementations = new Dictionary<string, List<TypeDefinition>>();
        /// <summary>
        /// Enums' instance field value__ is left out by the IsStatic filter, so only real members
        /// land here.
        /// </summary>
        private readonly HashSet<string> _enumMembers = new HashSet<string>(); // Enum.Member
        /// <summary>
        /// Run sets this before each button's ReadFirst so that a virtual call inside the command
        /// resolves to the override this class actually runs.
        /// </summary>
        private TypeDefinition _model; // the view model whose command ReadFirst follows, for the overrides it runs

        /// <summary>
        /// A project: its folder name, assembly name, report group, loaded assembly (null when no
        /// build output exists), and its .cs and .xaml files.
        /// </summary>
        private class Part
        {
            public string Folder, Assembly, Program;
            public AssemblyDefinition Built;
            public List<string> Sources = new List<string>(), Xaml = new List<string>();
        }

        /// <summary>
        /// One site in the source. Owner is the short name of the nearest class declared above it,
        /// Value is the resolved string or null when computed at run time, Text is the raw
        /// expression, and Dictionary is the command dictionary property for command keys.
        /// </summary>
        private class Use
        {
            public Part Part;
            public string File, Owner, Value, Text, Dictionary;
            public int Line;
        }

        /// <summary>
        /// Does all loading that needs no view or code analysis. ReadCode and ReadXaml run later,
        /// inside Run.
        /// </summary>
        public ViewsCheck(string root)
        {
            _root = root;
            // Each artifacts/bin/<project>/release folder is a search path, so base types and
            // interfaces in other projects resolve. Unresolvable references make Resolve return
            // null rather than fail the run.
            var resolver = new DefaultAssemblyResolver();
            foreach (var dir in Directory.GetDirectories(Path.Combine(root, "artifacts", "bin")))
                if (Directory.Exists(Path.Combine(dir, "release")))
                    resolver.AddSearchDirectory(Path.Combine(dir, "release"));
            // Only project files exactly one level below the root are taken, sorted by path so
            // parts and report groups come out in a stable order.
            foreach (var project in Directory.GetDirectories(root).SelectMany(d => Directory.GetFiles(d, "*.csproj")).OrderBy(p => p))
            {
                var folder = Path.GetDirectoryName(project);
                var name = Path.GetFileName(folder);
                if (name == "tests" || name == "stubs")
                    continue;
                // The first AssemblyName element of the project text. No such element gives "",
                // and the project file name is used instead, so Foo.csproj becomes Foo.
                var assembly = Regex.Match(File.ReadAllText(project), "<AssemblyName>([^<]+)</AssemblyName>").Groups[1].Value;
                if (assembly == "")
                    assembly = Path.GetFileNameWithoutExtension(project);
                var part = new Part { Folder = name, Assembly = assembly, Program = ProgramOf(name) };
                // Files under an obj folder are left out, so build-generated sources aren't
                // scanned beside the real ones.
                part.Sources.AddRange(Directory.GetFiles(folder, "*.cs", SearchOption.AllDirectories).Where(f => !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar)));
                part.Xaml.AddRange(Directory.GetFiles(folder, "*.xaml", SearchOption.AllDirectories));
                // Build output is looked for at artifacts/bin/<project>/release/<assembly>, as
                // .dll first and then .exe. Without either, Built stays null, but the part's
                // sources and XAML are still read.
                var bin = Path.Combine(root, "artifacts", "bin", Path.GetFileNameWithoutExtension(project), "release", assembly);
                var file = File.Exists(bin + ".dll") ? bin + ".dll" : bin + ".exe";
                if (File.Exists(file))
                    part.Built = AssemblyDefinition.ReadAssembly(file, new ReaderParameters { AssemblyResolver = resolver });
                _parts.Add(part);
            }
            // Only built parts feed the type, constant, enum and implementation indexes; an
            // unbuilt part's views get no Type and so no view model.
            foreach (var part in _parts.Where(p => p.Built != null))
                foreach (var type in part.Built.MainModule.GetTypes())
                {
                    // A type seen in two assemblies under one name keeps the last one read.
                    _types[type.FullName.Replace('/', '.')] = type;
                    // Only string constants are kept, since view, region, resource and command
                    // names are strings.
                    foreach (var field in type.Fields.Where(f => f.HasConstant && f.Constant is string))
                        AddConst(type.Name, field.Name, part.Assembly, (string)field.Constant);
                    if (type.IsEnum)
                        _enumMembers.UnionWith(type.Fields.Where(f => f.IsStatic).Select(f => type.Name + "." + f.Name));
                    // Interfaces are gathered from the type and every resolvable base. Abstract
                    // classes and interfaces are never recorded as implementations, since a
                    // binding only ever meets concrete objects.
                    foreach (var face in Bases(type).SelectMany(t => t.Interfaces.Select(i => i.InterfaceType.FullName)).Distinct())
                        if (!type.IsAbstract && !type.IsInterface)
                            Get(_implementations, face).Add(type);
                }
            // Constants inherited by a constants class (PfrRegionsNames : RegionsNames) are read through it too.
            foreach (var type in _types.Values.ToList())
                foreach (var based in Bases(type).Skip(1))
                    foreach (var field in based.Fields.Where(f => f.HasConstant && f.Constant is string))
                        AddConst(type.Name, field.Name, type.Module.Assembly.Name.Name, (string)field.Constant);
            // Names held in static string fields (not const) are read from the source.
            foreach (var part in _parts)
                foreach (var file in part.Sources)
                {
                    // Each source is read again here, apart from ReadCode, so non-const names and
                    // aliases are known before any expression is resolved.
                    var text = File.ReadAllText(file);
                    // Catches `static [readonly] string Name = "literal";` with a plain literal
                    // only; anything computed is left for Value to return null on. The owner is
                    // the nearest class declared above the match.
                    foreach (Match m in Regex.Matches(text, @"static\s+(?:readonly\s+)?string\s+(\w+)\s*=\s*""([^""]*)""\s*;"))
                        AddConst(OwnerAt(text, m.Index), m.Groups[1].Value, part.Assembly, m.Groups[2].Value);
                    // A class named through a using alias (using EdoViewNames = ...Constants.ViewNames;).
                    foreach (Match m in Regex.Matches(text, @"^\s*using\s+(\w+)\s*=\s*[\w.]*?(\w+)\s*;", RegexOptions.Multiline))
                        _aliases[m.Groups[1].Value] = m.Groups[2].Value;
                }
        }

        /// <summary>
        /// The report's top-level group comes from the project folder's prefix. Folders matching
        /// neither listed prefix set fall into the main-program group.
        /// </summary>
        private static string ProgramOf(string folder)
        {
            if (folder.StartsWith("009") || folder.StartsWith("010") || folder.StartsWith("011") || folder.StartsWith("012") || folder == "LANBEREL.Admin.LogicLayer")
                return "admin program (009-012)";
            return folder.StartsWith("098") ? "users shell (098)" : "main program (059) and its modules";
        }

        /// <summary>
        /// Keeps each distinct (assembly, value) pair once per key, so the second pass over
        /// inherited constants doesn't duplicate what the first pass added.
        /// </summary>
        private void AddConst(string type, string field, string assembly, string value)
        {
            var list = Get(_consts, type + "." + field);
            if (!list.Any(c => c.Item1 == assembly && c.Item2 == value))
                list.Add(Tuple.Create(assembly, value));
        }

        /// <summary>
        /// Get-or-create. A lookup of an unknown key leaves an empty list in the map, which later
        /// lookups then find.
        /// </summary>
        private static List<T> Get<TKey, T>(Dictionary<TKey, List<T>> map, TKey key)
        {
            List<T> list;
            if (!map.TryGetValue(key, out list))
                map[key] = list = new List<T>();
            return list;
        }

        /// <summary>
        /// The type itself first, then its base classes for as long as they resolve.
        /// Bases(t).Skip(1) therefore means the strict bases, and the walk ends at System.Object or
        /// at the first base in an assembly the resolver can't find.
        /// </summary>
        private static IEnumerable<TypeDefinition> Bases(TypeDefinition type)
        {
            for (var t = type; t != null; t = Resolve(t.BaseType))
                yield return t;
        }

        /// <summary>
        /// Null stands for both "no type" and "can't resolve", so callers treat an unknown type and
        /// a missing one alike.
        /// </summary>
        private static TypeDefinition Resolve(TypeReference type)
        {
            try { return type == null ? null : type.Resolve(); }
            catch (AssemblyResolutionException) { return null; }
        }

        /// <summary>
        /// Braces aren't counted: the owner is simply the last class, interface or struct
        /// declaration starting a line before the index. It is "" when there is none.
        /// </summary>
        private static string OwnerAt(string text, int index)
        {
            var m = Regex.Matches(text.Substring(0, index), @"(?m)^[\t ]*(?:(?:public|internal|private|protected|static|sealed|abstract|partial|new)\s+)*(?:class|interface|struct)\s+(\w+)").Cast<Match>().LastOrDefault();
            return m == null ? "" : m.Groups[1].Value;
        }

        private static int LineAt(string text, int index)
        {
            return text.Take(index).Count(c => c == '\n') + 1;
        }

        /// <summary>
        /// Paths print with forward slashes relative to the root. With root C:\src,
        /// C:\src\App\Main.xaml becomes App/Main.xaml.
        /// </summary>
        private string Rel(string file)
        {
            return file.Substring(_root.Length).TrimStart(Path.DirectorySeparatorChar).Replace('\\', '/');
        }

        /// <summary>The arguments of the call whose opening bracket stands at <paramref name="open"/>.</summary>
        private static List<string> Arguments(string text, int open)
        {
            var args = new List<string>();
            // depth counts every bracket still open, the call's own included. A comma splits
            // arguments only at depth 1, so "Foo(a, b(c, d))" gives ["a", "b(c, d)"].
            var depth = 0;
            var start = open + 1;
            // The scan starts on the opening bracket itself, so the first character raises depth
            // to 1.
            for (var i = open; i < text.Length; i++)
            {
                // '<' counts as a bracket only when a letter follows it (generic arguments such as
                // Get<Order>), and '>' closes one only when it isn't part of '=>' and an angle
                // bracket can still be open, so lambdas in an argument don't end it.
                var c = text[i];
                // A string literal is skipped whole, so brackets and commas inside it don't count.
                if (c == '"')
                {
                    // A literal is verbatim when '@' stands just before its quote. There, a
                    // doubled quote stays inside and backslashes are plain characters.
                    var verbatim = i > 0 && text[i - 1] == '@';
                    for (i++; i < text.Length; i++)
                    {
                        // In a regular literal a backslash skips the character after it, so \"
                        // doesn't end the string.
                        if (!verbatim && text[i] == '\\') i++;
                        else if (text[i] == '"' && verbatim && i + 1 < text.Length && text[i + 1] == '"') i++;
                        else if (text[i] == '"') break;
                    }
                }
                else if (c == '(' || c == '[' || c == '{' || c == '<' && i > open && char.IsLetter(text[i + 1]))
                    depth++;
                else if (c == ')' || c == ']' || c == '}' || c == '>' && depth > 1 && text[i - 1] != '=')
                {
                    // Depth back to zero means the call's own bracket closed, and the text since
                    // the last comma is its last argument.
                    if (--depth == 0)
                    {
                        var last = text.Substring(start, i - start).Trim();
                        // An empty last argument is kept only after a comma, so "()" gives an
                        // empty list while "(a, )" gives ["a", ""].
                        if (last != "" || args.Count > 0)
                            args.Add(last);
                        return args;
                    }
                }
                else if (c == ',' && depth == 1)
                {
                    args.Add(text.Substring(start, i - start).Trim());
                    start = i + 1;
                }
            }
            // A call with no closing bracket returns whatever arguments were complete.
            return args;
        }

        /// <summary>
        /// The string an expression of the code stands for: a literal, a constant (Class.NAME, or NAME of the
        /// enclosing class), typeof(View).FullName, nameof, new Uri(...), or the first part of a concatenation (the
        /// rest being the navigation's query). Null when it is computed at run time.
        /// </summary>
        private string Value(string expression, Part part, string owner)
        {
            // Every branch either ends in a string or returns null; callers report null as "named
            // at run time".
            var e = expression.Trim();
            // One pair of parentheses is stripped only when it wraps the whole expression. "(A)"
            // becomes A, while "(A) + (B)" is kept whole, because its first argument "A" is
            // shorter than the text between the outer brackets.
            if (e.StartsWith("(") && e.EndsWith(")") && Arguments(e, 0).Count == 1 && Arguments(e, 0)[0].Length == e.Length - 2)
                e = e.Substring(1, e.Length - 2).Trim();
            // A regular or verbatim literal is returned as written; escape sequences aren't
            // unescaped.
            var m = Regex.Match(e, @"^@?""((?:[^""\\]|\\.)*)""$");
            if (m.Success)
                return m.Groups[1].Value;
            // FullName or ToString() give "type:" plus the short type name, a marker that the view
            // is named by its type. Name gives the bare name: typeof(Ns.OrdersView).FullName
            // becomes "type:OrdersView", and .Name becomes "OrdersView".
            m = Regex.Match(e, @"^typeof\(([\w.]+)\)\.(FullName|ToString\(\)|Name)$");
            if (m.Success)
                return (m.Groups[2].Value == "Name" ? "" : "type:") + m.Groups[1].Value.Split('.').Last();
            // nameof(A.B.C) gives its last segment, C, as C# does.
            m = Regex.Match(e, @"^nameof\(([\w.]+)\)$");
            if (m.Success)
                return m.Groups[1].Value.Split('.').Last();
            // new Uri(x, kind) stands for its first argument; the UriKind is ignored.
            m = Regex.Match(e, @"^new\s+(?:System\.)?Uri\s*\(");
            if (m.Success)
                return Value(Arguments(e, m.Length - 1).FirstOrDefault() ?? "", part, owner);
            // Top-level '+' pieces are resolved one by one. An unknown first piece makes the whole
            // unknown; all known pieces are joined; otherwise only the first piece is kept.
            // ViewNames.Orders + "?id=" + id gives the value of ViewNames.Orders, and "Orders" +
            // "?id=1" gives "Orders?id=1", which Query later cuts to Orders.
            var plus = Split(e, '+');
            if (plus.Count > 1)
            {
                var values = plus.Select(p => Value(p, part, owner)).ToList();
                if (values[0] == null)
                    return null;
                return values.All(v => v != null) ? string.Concat(values) : values[0];
            }
            // What is left must be a dotted name that doesn't start with a digit; calls, numbers
            // and indexers return null.
            if (!Regex.IsMatch(e, @"^[\w.]+$") || char.IsDigit(e[0]))
                return null;
            var names = e.Split('.');
            string alias;
            // A bare NAME is looked up in the enclosing class; A.B.NAME in class B. An alias is
            // mapped first, so EdoViewNames.Main is read as ViewNames.Main when a using alias says
            // so.
            var holder = names.Length == 1 ? owner : names[names.Length - 2];
            var key = (_aliases.TryGetValue(holder, out alias) ? alias : holder) + "." + names[names.Length - 1];
            List<Tuple<string, string>> found;
            if (!_consts.TryGetValue(key, out found))
                return null;
            // Among same-named constants the part's own assembly wins, then the first one in an
            // assembly it references, then simply the first found.
            var own = found.Where(c => c.Item1 == part.Assembly).ToList();
            if (own.Count > 0)
                return own[0].Item2;
            var references = part.Built == null ? new HashSet<string>() : new HashSet<string>(part.Built.MainModule.AssemblyReferences.Select(r => r.Name));
            var seen = found.Where(c => references.Contains(c.Item1)).ToList();
            return (seen.Count > 0 ? seen : found)[0].Item2;
        }

        /// <summary>
        /// Splits at top-level occurrences of the character, skipping string literals and nesting
        /// in () and []. Braces and angle brackets aren't counted, which is why ReadBindings turns
        /// braces into parentheses before splitting a binding.
        /// </summary>
        private static List<string> Split(string e, char by)
        {
            var parts = new List<string>();
            int depth = 0, start = 0;
            for (var i = 0; i < e.Length; i++)
            {
                if (e[i] == '"')
                    for (i++; i < e.Length && e[i] != '"'; i++)
                        if (e[i] == '\\') i++;
                // An unterminated literal ends the scan, and the rest becomes the last piece.
                if (i >= e.Length) break;
                if (e[i] == '(' || e[i] == '[') depth++;
                else if (e[i] == ')' || e[i] == ']') depth--;
                else if (e[i] == by && depth == 0)
                {
                    parts.Add(e.Substring(start, i - start));
                    start = i + 1;
                }
            }
            parts.Add(e.Substring(start));
            return parts;
        }

        /// <summary>
        /// Drops a navigation query: "Orders?id=5" becomes "Orders", and a name without '?' is
        /// returned as is.
        /// </summary>
        private static string Query(string name)
        {
            var q = name.IndexOf('?');
            return q < 0 ? name : name.Substring(0, q);
        }

        /// <summary>
        /// Program and Module come from the part, so every entry lands under its project in the
        /// report.
        /// </summary>
        private void Add(List<Finding> list, string kind, Part part, string view, string text, string where)
        {
            list.Add(new Finding { Kind = kind, Program = part.Program, Module = part.Folder, View = view, Text = text, Where = where });
        }

        // ---- What the code asks for -------------------------------------------------------------------------------

        private readonly List<Use> _regionUses = new List<Use>();
        /// <summary>
        /// Navigation targets as Uses; Value is the view name without query, "type:Short" for a
        /// type, or null when computed.
        /// </summary>
        private readonly List<Use> _navigations = new List<Use>();
        /// <summary>
        /// View names a module registers for navigation: plain names, or "type:Short" for views
        /// registered by type or by a dotted type name.
        /// </summary>
        private readonly HashSet<string> _registered = new HashSet<string>();
        /// <summary>
        /// Resource keys code reads with FindResource, TryFindResource or Resources[...]; only
        /// literal keys are caught.
        /// </summary>
        private readonly List<Use> _codeResources = new List<Use>();
        /// <summary>
        /// Keys code defines itself, by assigning Resources["k"] or calling Resources.Add("k",
        /// ...). They count as defined for both XAML and code reads.
        /// </summary>
        private readonly HashSet<string> _codeDefinedResources = new HashSet<string>();
        // command keys of command dictionaries (Commands, NodeCommands, ...) by the class that fills them; global commands apart
        private readonly Dictionary<string, List<Use>> _commandKeys = new Dictionary<string, List<Use>>();
        /// <summary>
        /// RegisterCommand(name, command) calls; views bind these as "Commands[name]" paths.
        /// </summary>
        private readonly List<Use> _globalCommands = new List<Use>();
        private readonly List<Use> _runCommands = new List<Use>(); // Dictionary[key] entries code executes, by the file it does it in

        /// <summary>A command dictionary's key: a string (<see cref="Value"/>), or an enum member (NavigationTreeNodes.X), bound as X.</summary>
        private string CommandKey(string expression, Part part, string owner)
        {
            var names = expression.Trim().Split('.');
            string alias;
            // The enum name is the last-but-one segment, mapped through aliases. A single name has
            // no holder, and a run-time expression ends up null.
            var holder = names.Length < 2 ? "" : _aliases.TryGetValue(names[names.Length - 2], out alias) ? alias : names[names.Length - 2];
            return Value(expression, part, owner) ?? (_enumMembers.Contains(holder + "." + names.Last()) ? names.Last() : null);
        }

        /// <summary>The property a command dictionary is bound through: the field _nodeCommands stands for NodeCommands.</summary>
        private static string Dictionary(string name)
        {
            // "_nodeCommands" becomes "NodeCommands", and "Commands" stays as is. The result is
            // compared with binding paths and property names.
            name = name.TrimStart('_');
            return char.ToUpperInvariant(name[0]) + name.Substring(1);
        }

        // by class (namespace.Name): the names raised, the flows target = source (with the initialized type); methods' parameters by name
        private readonly Dictionary<string, List<Use>> _raises = new Dictionary<string, List<Use>>();
        /// <summary>
        /// Class key maps to (target, source, initialized type) for simple assignments "target =
        /// source". The third item is null for a plain statement and the type's short name inside a
        /// `new T { ... }` initializer.
        /// </summary>
        private readonly Dictionary<string, List<Tuple<string, string, string>>> _flows = new Dictionary<string, List<Tuple<string, string, string>>>();
        /// <summary>
        /// Method name maps to (class key, parameter names) for every declaration-shaped text;
        /// Raised uses it to follow a request handed to a method.
        /// </summary>
        private readonly Dictionary<string, List<Tuple<string, List<string>>>> _methods = new Dictionary<string, List<Tuple<string, List<string>>>>();
        /// <summary>
        /// Class key maps to the files declaring that class, so a partial class spread over several
        /// files has all of them.
        /// </summary>
        private readonly Dictionary<string, List<string>> _classFiles = new Dictionary<string, List<string>>();

        /// <summary>
        /// Matches ReadCode's source keys, which know the namespace but not nesting: namespace of
        /// the outermost type plus the type's own name without its generic arity. Nested
        /// Ns.Outer/Inner`1 gives "Ns.Inner".
        /// </summary>
        private static string Key(TypeDefinition type)
        {
            var outer = type;
            while (outer.DeclaringType != null)
                outer = outer.DeclaringType;
            return (outer.Namespace == "" ? "" : outer.Namespace + ".") + type.Name.Split('`')[0];
        }

        /// <summary>
        /// One pass of regular expressions over each source file, filling every "what the code asks
        /// for" map. It also adds the programs' two-way dependency properties to _twoWay, so it
        /// must run before ReadXaml's bindings are judged.
        /// </summary>
        private void ReadCode()
        {
            foreach (var part in _parts)
                foreach (var file in part.Sources)
                {
                    var text = File.ReadAllText(file);
                    // Binds a match position to its part, file, enclosing class and line.
                    Func<int, string, string, Use> use = (at, value, expression) =>
                        new Use { Part = part, File = file, Owner = OwnerAt(text, at), Line = LineAt(text, at), Value = value, Text = expression };
                    // Group 1 is the leading dot (empty for an unqualified call), group 2 the
                    // method name, and group 4 an optional generic argument such as
                    // NavigateView<OrdersView>.
                    foreach (Match m in Regex.Matches(text, @"(\.|\b)(RequestNavigate|RegisterViewWithRegion|NavigateView|NavigateExistView)\s*(<\s*([\w.]+)\s*>)?\s*\("))
                    {
                        // An unqualified name with a word just before it, such as "void
                        // RequestNavigate(", is a declaration, not a call.
                        if (m.Groups[1].Value == "" && Regex.IsMatch(text.Substring(Math.Max(0, m.Index - 40), Math.Min(40, m.Index)), @"\w\s+$"))
                            continue; // a declaration
                        var args = Arguments(text, m.Index + m.Length - 1);
                        // A first argument starting with "this " is an extension method's
                        // declaration; a call without arguments names nothing.
                        if (args.Count == 0 || args[0].StartsWith("this "))
                            continue;
                        var owner = OwnerAt(text, m.Index);
                        // RequestNavigate on a region itself takes only the target: it has one
                        // argument, sits right after Regions[...], or starts with new Uri.
                        // Otherwise the first argument names the region:
                        // RequestNavigate(RegionNames.Main, ViewNames.Orders) uses region
                        // RegionNames.Main and navigates to Orders.
                        var onRegion = m.Groups[2].Value == "RequestNavigate" && (args.Count == 1 || text.Substring(0, m.Index).TrimEnd().EndsWith("]") || args[0].StartsWith("new Uri"));
                        if (!onRegion)
                            _regionUses.Add(use(m.Index, Value(args[0], part, owner), args[0]));
                        // NavigateView(region, name) navigates by its second argument.
                        // NavigateView<T>(...) navigates to "type:T", so only type registrations
                        // can match it.
                        if (m.Groups[2].Value == "NavigateView" && m.Groups[4].Value == "")
                        {
                            if (args.Count > 1) // a view model's own NavigateView(region, viewName)
                                _navigations.Add(use(m.Index, Value(args[1], part, owner) == null ? null : Query(Value(args[1], part, owner)), args[1]));
                        }
                        else if (m.Groups[2].Value == "NavigateView")
                            _navigations.Add(use(m.Index, "type:" + m.Groups[4].Value.Split('.').Last(), m.Groups[4].Value));
                        else if (m.Groups[2].Value == "RequestNavigate")
                        {
                            var source = onRegion ? args[0] : args[1];
                            var value = Value(source, part, owner);
                            _navigations.Add(use(m.Index, value == null ? null : Query(value), source));
                        }
                    }
                    // Regions["X"] counts as a use of region X. A region-level RequestNavigate
                    // right after it gets its region name here.
                    foreach (Match m in Regex.Matches(text, @"\bRegions\s*\["))
                    {
                        var args = Arguments(text, m.Index + m.Length - 1);
                        if (args.Count == 1)
                            _regionUses.Add(use(m.Index, Value(args[0], part, OwnerAt(text, m.Index)), args[0]));
                    }
                    // RegisterType<object, TView>(name) registers a view for navigation under that
                    // name. A dotted name (a type's full name) is kept as "type:Short", so it
                    // meets NavigateView<T> and typeof-based targets.
                    foreach (Match m in Regex.Matches(text, @"RegisterType\s*<\s*(?:System\.)?[Oo]bject\s*,\s*([\w.]+)\s*>\s*\("))
                    {
                        var args = Arguments(text, m.Index + m.Length - 1);
                        var name = args.Count > 0 ? Value(args[0], part, OwnerAt(text, m.Index)) : null;
                        if (name != null)
                            _registered.Add(name.Contains(".") ? "type:" + name.Split('.').Last() : name);
                    }
                    // RegisterView<T>() registers by type only.
                    foreach (Match m in Regex.Matches(text, @"RegisterView\s*<\s*([\w.]+)\s*>\s*\(\s*\)"))
                        _registered.Add("type:" + m.Groups[1].Value.Split('.').Last());
                    // A literal key read through FindResource, TryFindResource or Resources[...].
                    // The same indexer followed by '=' (not '==') defines the key instead.
                    foreach (Match m in Regex.Matches(text, @"\b(TryFindResource|FindResource|Resources\s*\[)\s*\(?\s*(@?""[^""]*"")\s*[)\]]\s*(=(?!=))?"))
                    {
                        var key = Value(m.Groups[2].Value, part, "");
                        if (m.Groups[3].Success)
                            _codeDefinedResources.Add(key);
                        else
                            _codeResources.Add(use(m.Index, key, m.Value));
                    }
                    // Resources.Add("key", ...) defines the key.
                    foreach (Match m in Regex.Matches(text, @"\bResources\.Add\s*\(\s*(@?""[^""]*"")"))
                        _codeDefinedResources.Add(Value(m.Groups[1].Value, part, ""));
                    // command dictionaries: Commands, NodeCommands, ContextMenuCommands, ... (a field _xCommands stands for XCommands),
                    // and a local filled before it is put in one (var menu = new CommandCollection(); ...; _contextMenuCommands = menu;)
                    var filled = Regex.Matches(text, @"(?<![\w.])(?:this\.)?(_\w*[Cc]ommands|(?:[A-Z]\w*)?Commands)\s*=\s*([a-z]\w*)\s*;").Cast<Match>().ToList();
                    // Group 1 is a commands member or any lowercase local, group 2 the indexer or
                    // Add that fills it.
                    foreach (Match m in Regex.Matches(text, @"(?<![\w.])(?:this\.)?(_\w*[Cc]ommands|(?:[A-Z]\w*)?Commands|[a-z]\w*)\s*(\[|\.Add\s*\()"))
                    {
                        // A lowercase name counts only if the same class later assigns it into a
                        // commands member; that assignment names the dictionary.
                        var local = char.IsLower(m.Groups[1].Value[0]) ? filled.FirstOrDefault(f => f.Groups[2].Value == m.Groups[1].Value && f.Index > m.Index && OwnerAt(text, f.Index) == OwnerAt(text, m.Index)) : null;
                        if (char.IsLower(m.Groups[1].Value[0]) && local == null)
                            continue;
                        var args = Arguments(text, m.Index + m.Length - 1);
                        // Finds the end of the key so the text after it can be tested.
                        var after = text.Substring(m.Index + m.Length).IndexOf(m.Groups[2].Value == "[" ? ']' : ',');
                        // An indexer counts only as an assignment target, Commands["k"] = ...;
                        // reads and comparisons are skipped. Add(key, ...) always counts.
                        if (args.Count == 0 || m.Groups[2].Value == "[" && !Regex.IsMatch(text.Substring(m.Index + m.Length + after + 1), @"^\s*=(?!=)"))
                            continue;
                        var owner = OwnerAt(text, m.Index);
                        // The key joins the nearest namespace above with the enclosing class,
                        // matching Key(TypeDefinition) for the same class.
                        var ns = Regex.Matches(text.Substring(0, m.Index), @"\bnamespace\s+([\w.]+)").Cast<Match>().LastOrDefault();
                        // The value stays null for keys computed at run time; CommandKeys drops
                        // those later.
                        var key = use(m.Index, CommandKey(args[0], part, owner), args[0]);
                        key.Dictionary = Dictionary(local == null ? m.Groups[1].Value : local.Groups[1].Value);
                        Get(_commandKeys, (ns == null ? "" : ns.Groups[1].Value + ".") + owner).Add(key);
                    }
                    // command dictionary entries code runs (ViewModel.Commands["Exit"].Execute(null))
                    foreach (Match m in Regex.Matches(text, @"(?<!\w)(_\w*[Cc]ommands|(?:[A-Z]\w*)?Commands)\s*\[([^\[\]]+)\]\s*\??\.\s*Execute\s*\("))
                    {
                        // Recorded as "Dictionary[key]" by the file it runs in, the same form as
                        // an offered entry's path, so Run can match the two directly.
                        var key = CommandKey(m.Groups[2].Value, part, OwnerAt(text, m.Index));
                        if (key != null)
                            _runCommands.Add(use(m.Index, Dictionary(m.Groups[1].Value) + "[" + key + "]", m.Value));
                    }
                    // dialog requests: what is raised, what flows into what (aliases, initializers), the methods' parameters
                    var declared = Regex.Matches(text, @"\bnamespace\s+([\w.]+)|^[\t ]*(?:(?:public|internal|private|protected|static|sealed|abstract|partial|new)\s+)*class\s+(\w+)", RegexOptions.Multiline).Cast<Match>().ToList();
                    Func<int, string> classAt = at =>
                    {
                        var before = declared.TakeWhile(d => d.Index < at).ToList();
                        var ns = before.LastOrDefault(d => d.Groups[1].Success);
                        var owner = before.LastOrDefault(d => d.Groups[2].Success);
                        return (ns == null ? "" : ns.Groups[1].Value + ".") + (owner == null ? "" : owner.Groups[2].Value);
                    };
                    // `x.Raise(` or `x?.Raise(`: x is raised in the class around it.
                    foreach (Match m in Regex.Matches(text, @"(?<![\w.])(?:this\.)?(\w+)\s*\??\.\s*Raise\s*\("))
                        Get(_raises, classAt(m.Index)).Add(use(m.Index, m.Groups[1].Value, m.Value));
                    foreach (Match m in Regex.Matches(text, @"(?<![\w.])(?:this\.)?(\w+)\s*\??\.\s*\w+\s*\(\s*(\w+)\s*=>\s*\2\s*\??\.\s*Raise\s*\("))
                        Get(_raises, classAt(m.Index)).Add(use(m.Index, m.Groups[1].Value, m.Value)); // x.IfNotNullExecute(d => d.Raise(...))
                    // A simple "target = source" followed by ';', ',', '}' or ')'. The ';' form is
                    // a plain alias. Otherwise the 300 characters before are searched for an
                    // unclosed `new T {`, so `new ConfirmDialog { Request = _confirm }` records
                    // ("Request", "_confirm", "ConfirmDialog").
                    foreach (Match m in Regex.Matches(text, @"(?<![\w.])(?:this\.)?(\w+)\s*=\s*(?:this\.)?(\w+)\s*([;,}\)])"))
                    {
                        var init = m.Groups[3].Value == ";" ? null : Regex.Match(text.Substring(Math.Max(0, m.Index - 300), Math.Min(300, m.Index)), @"new\s+([\w.]+)\s*(?:\(\s*\))?\s*\{[^{}]*$");
                        Get(_flows, classAt(m.Index)).Add(Tuple.Create(m.Groups[1].Value, m.Groups[2].Value, init != null && init.Success ? init.Groups[1].Value.Split('.').Last() : null));
                    }
                    // Name(parameters) followed by '{' or '=>' is taken as a method declaration.
                    // Each parameter name is the last word before an optional default value.
                    foreach (Match m in Regex.Matches(text, @"\b(\w+)\s*(?:<[\w\s,<>]*>)?\s*\(([^()]*)\)\s*(?:\{|=>)"))
                        Get(_methods, m.Groups[1].Value).Add(Tuple.Create(classAt(m.Index), m.Groups[2].Value.Split(',').Select(a => Regex.Match(a, @"\w\s+(\w+)\s*(=.*)?$").Groups[1].Value).ToList()));
                    // classAt is given one character past the match, so the class declared by the
                    // match itself is included.
                    foreach (var m in declared.Where(d => d.Groups[2].Success))
                        Get(_classFiles, classAt(m.Index + 1)).Add(file);
                    // dependency properties the programs' controls register to bind two-way by default
                    foreach (Match m in Regex.Matches(text, @"\bDependencyProperty\.Register(?:Attached)?\s*\("))
                    {
                        // Register(name, propertyType, ownerType, metadata): the owner is the
                        // third argument and the metadata the fourth. Register("Value",
                        // typeof(int), typeof(Spin), new FrameworkPropertyMetadata(0,
                        // FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)) adds
                        // "Spin.Value".
                        var args = Arguments(text, m.Index + m.Length - 1);
                        var owner = args.Count > 3 ? Regex.Match(args[2], @"^typeof\(([\w.]+)\)$") : Match.Empty;
                        if (owner.Success && args[3].Contains("BindsTwoWayByDefault"))
                            _twoWay.Add(owner.Groups[1].Value.Split('.').Last() + "." + Value(args[0], part, OwnerAt(text, m.Index)));
                    }
                    // RegisterCommand with at least two arguments registers a global command under
                    // its first argument.
                    foreach (Match m in Regex.Matches(text, @"\.RegisterCommand\s*\("))
                    {
                        var args = Arguments(text, m.Index + m.Length - 1);
                        if (args.Count > 1)
                            _globalCommands.Add(use(m.Index, Value(args[0], part, OwnerAt(text, m.Index)), args[0]));
                    }
                }
        }

        // ---- What the views hold ----------------------------------------------------------------------------------

        private class View
        {
            /// <summary>
            /// The project the view's XAML or class belongs to.
            /// </summary>
            public Part Part;
            /// <summary>
            /// Null for a view written in code alone; the checks that read files test for this.
            /// </summary>
            public string File;
            /// <summary>
            /// Null for code-only views, which then have models but no binding paths.
            /// </summary>
            public XDocument Xaml;
            /// <summary>
            /// Null when x:Class names no built type; such a view gets no view model.
            /// </summary>
            public TypeDefinition Type;
            /// <summary>
            /// The view model and, for an interface, every class implementing it, so a binding
            /// resolves if any of them has the member.
            /// </summary>
            public List<TypeDefinition> Models = new List<TypeDefinition>();
            /// <summary>
            /// Every binding path found in the view, even those not judged, so the command, request
            /// and input checks still see them as bound.
            /// </summary>
            public List<string> Paths = new List<string>();
            public string Name;
        }

        /// <summary>
        /// XAML views and code-only BaseView classes; the checks iterate over these.
        /// </summary>
        private readonly List<View> _views = new List<View>();
        /// <summary>
        /// DataTemplates with a resolved DataType, treated as small views of that type: for rows,
        /// dialog requests and forms.
        /// </summary>
        private readonly List<View> _templates = new List<View>();
        /// <summary>
        /// Region names set through RegionManager.RegionName anywhere in any XAML.
        /// </summary>
        private readonly HashSet<string> _hosted = new HashSet<string>();
        /// <summary>
        /// Keys defined in resource dictionary files or application XAML, treated as visible from
        /// every view.
        /// </summary>
        private readonly HashSet<string> _globalResources = new HashSet<string>();
        /// <summary>
        /// The files those global keys come from; their styles and templates apply to every view.
        /// </summary>
        private readonly HashSet<string> _dictionaries = new HashSet<string>();
        /// <summary>
        /// Every Style element with its file; Shows filters them by file.
        /// </summary>
        private readonly List<Tuple<string, XElement>> _styles = new List<Tuple<string, XElement>>();
        /// <summary>
        /// The XAML language namespace, for x:Key and x:Class.
        /// </summary>
        private static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        /// <summary>
        /// Elements under which a binding reads an item of unknown type, so Context gives up.
        /// </summary>
        private static readonly string[] Templates = { "DataTemplate", "HierarchicalDataTemplate", "ControlTemplate", "Style", "ItemsPanelTemplate", "GridView" };

        // Control.Property that a binding makes two-way unless it says otherwise: WPF's own registered BindsTwoWayByDefault
        // (its reference assemblies hold no registrations to read), and those the programs' controls register so (ReadCode)
        private readonly HashSet<string> _twoWay = new HashSet<string>
        {
            "TextBox.Text", "ComboBox.Text", "ToggleButton.IsChecked", "MenuItem.IsChecked", "Selector.SelectedItem", "Selector.SelectedValue",
            "Selector.SelectedIndex", "Selector.IsSelected", "ListBoxItem.IsSelected", "TabItem.IsSelected", "TreeViewItem.IsSelected",
            "TreeViewItem.IsExpanded", "Expander.IsExpanded", "Popup.IsOpen", "RangeBase.Value", "DatePicker.SelectedDate", "Calendar.SelectedDate", "Run.Text"
        };

        // WPF controls by the one they derive from, up to the one declaring a property above
        private static readonly Dictionary<string, string> WpfBases = new Dictionary<string, string>
        {
            { "CheckBox", "ToggleButton" }, { "RadioButton", "ToggleButton" }, { "ListBox", "Selector" }, { "ComboBox", "Selector" }, { "TabControl", "Selector" },
            { "DataGrid", "Selector" }, { "ListView", "ListBox" }, { "ComboBoxItem", "ListBoxItem" }, { "ListViewItem", "ListBoxItem" },
            { "Slider", "RangeBase" }, { "ProgressBar", "RangeBase" }, { "ScrollBar", "RangeBase" }
        };

        /// <summary>
        /// Loads every XAML file once: dictionaries add global keys, region names are collected,
        /// typed DataTemplates become pseudo-views, and x:Class files become views. Bindings are
        /// read later, in Run, once view models are mapped.
        /// </summary>
        private void ReadXaml()
        {
            foreach (var part in _parts)
                foreach (var file in part.Xaml)
                {
                    XDocument xaml;
                    // Line info is kept so every later "file:line" can be read from the elements.
                    try { xaml = XDocument.Load(file, LoadOptions.SetLineInfo); }
                    catch (System.Xml.XmlException e)
                    {
                        // A file that isn't well-formed XML is a finding of its own and is then
                        // skipped.
                        Add(Findings, "unreadable XAML", part, Rel(file), e.Message, Rel(file));
                        continue;
                    }
                    var root = xaml.Root;
                    // Lazy; it is enumerated only when the file is a dictionary.
                    var keys = root.DescendantsAndSelf().Select(e => (string)e.Attribute(X + "Key")).Where(k => k != null);
                    // The root's local name decides; keys from a merged dictionary count as global
                    // even if no view merges it.
                    var dictionary = root.Name.LocalName == "ResourceDictionary" || root.Name.LocalName.Contains("Application");
                    if (dictionary)
                    {
                        _globalResources.UnionWith(keys);
                        _dictionaries.Add(file);
                    }
                    // Styles are gathered from every file; Shows later keeps those of the list's
                    // own file and of dictionaries.
                    _styles.AddRange(root.DescendantsAndSelf().Where(e => e.Name.LocalName == "Style").Select(e => Tuple.Create(file, e)));
                    // The attached property's local name includes its owner,
                    // "RegionManager.RegionName", so whatever namespace prefix it carries is
                    // matched.
                    foreach (var attribute in root.DescendantsAndSelf().SelectMany(e => e.Attributes()).Where(a => a.Name.LocalName == "RegionManager.RegionName"))
                    {
                        var name = StaticValue(attribute.Value, attribute.Parent);
                        if (name != null)
                            _hosted.Add(name);
                    }
                    // The DataType's prefix is resolved through its xmlns clr-namespace to a full
                    // type name. A template for a type that isn't found is left out, and its
                    // bindings are never judged.
                    foreach (var template in root.Descendants().Where(e => e.Name.LocalName == "DataTemplate" && e.Attribute("DataType") != null))
                    {
                        var m = Regex.Match(template.Attribute("DataType").Value, @"^\{x:Type\s+(?:(\w+):)?(\w+)\s*\}$");
                        var ns = m.Success ? template.GetNamespaceOfPrefix(m.Groups[1].Value) : null;
                        TypeDefinition model;
                        if (ns != null && _types.TryGetValue(Regex.Match(ns.NamespaceName, @"clr-namespace:([\w.]+)").Groups[1].Value + "." + m.Groups[2].Value, out model))
                            _templates.Add(new View { Part = part, File = file, Name = Rel(file) + " (DataTemplate for " + model.Name + ")", Models = { model },
                                Paths = Regex.Matches(template.ToString(), @"\{Binding\s+(?:Path=)?([\w.\[\]]+)|<Binding\s[^>]*Path=""([\w.\[\]]+)""").Cast<Match>().Select(b => b.Groups[1].Value + b.Groups[2].Value).ToList() });
                    }
                    // Dictionaries with x:Class are not views. A view whose class isn't built
                    // keeps Type null.
                    var type = (string)root.Attribute(X + "Class");
                    if (type != null && !dictionary)
                    {
                        var view = new View { Part = part, File = file, Xaml = xaml, Name = Rel(file) };
                        _types.TryGetValue(type, out view.Type);
                        _views.Add(view);
                    }
                }
        }

        /// <summary>A XAML value that is a literal or an {x:Static prefix:Class.NAME} of a constant.</summary>
        private string StaticValue(string value, XElement at)
        {
            // Anything but a literal or {x:Static prefix:Class.NAME} gives null, so computed
            // region names aren't treated as hosted.
            var m = Regex.Match(value, @"^\{x:Static\s+(?:(\w+):)?([\w.]+)\.(\w+)\s*\}$");
            if (!m.Success)
                return value.StartsWith("{") ? null : value;
            // The prefix's clr-namespace plus Class gives the full type; its bases are searched
            // too, since constants may be inherited.
            var ns = at.GetNamespaceOfPrefix(m.Groups[1].Value);
            var clr = ns == null ? null : Regex.Match(ns.NamespaceName, @"clr-namespace:([\w.]+)").Groups[1].Value;
            TypeDefinition type;
            if (clr != null && _types.TryGetValue(clr + "." + m.Groups[2].Value, out type))
                foreach (var t in Bases(type))
                {
                    // A constant of another type gives null through the 'as' cast.
                    var field = t.Fields.FirstOrDefault(f => f.Name == m.Groups[3].Value && f.HasConstant);
                    if (field != null)
                        return field.Constant as string;
                }
            List<Tuple<string, string>> found;
            // As a fallback, the first constant of that short class and field name from any
            // assembly.
            return _consts.TryGetValue(m.Groups[2].Value.Split('.').Last() + "." + m.Groups[3].Value, out found) ? found[0].Item2 : null;
        }

        /// <summary>
        /// The view model of a view, as the views are given theirs: the TViewModel of BaseView&lt;TViewModel&gt; or
        /// IView&lt;TViewModel&gt;; else the view model its constructor takes and its code-behind makes its DataContext;
        /// else the view model named after it (XView: XViewModel or IXViewModel). An interface stands for itself and
        /// every class of the programs that implements it.
        /// </summary>
        private void MapModels(View view)
        {
            // A view whose class isn't built has no view model; Run lists it as skipped.
            if (view.Type == null)
                return;
            TypeReference model = null;
            // The nearest class in the chain whose base class or interface is BaseView<T> or
            // IView<T> gives T.
            foreach (var t in Bases(view.Type))
            {
                var generic = new[] { t.BaseType }.Concat(t.Interfaces.Select(i => i.InterfaceType)).OfType<GenericInstanceType>()
                    .FirstOrDefault(g => g.ElementType.Name == "BaseView`1" || g.ElementType.Name == "IView`1");
                if (generic != null) { model = generic.GenericArguments[0]; break; }
            }
            // Falls back to the first instance constructor parameter whose type name ends with
            // ViewModel.
            if (model == null)
                model = view.Type.Methods.Where(m => m.IsConstructor && !m.IsStatic).SelectMany(m => m.Parameters)
                    .Select(p => p.ParameterType).FirstOrDefault(p => p.Name.EndsWith("ViewModel"));
            if (model == null)
            {
                // Falls back to naming: Ns.OrdersView, OrdersWindow or OrdersDialog become
                // Ns.OrdersViewModel, or failing that Ns.IOrdersViewModel.
                var stem = Regex.Replace(view.Type.FullName, @"(View|Window|Dialog)$", "");
                var ns = view.Type.Namespace + ".";
                var name = stem.Substring(ns.Length);
                TypeDefinition found;
                if (_types.TryGetValue(stem + "ViewModel", out found) || _types.TryGetValue(ns + "I" + name + "ViewModel", out found))
                    model = found;
            }
            // A view model in an assembly the resolver can't reach leaves the view without a
            // model.
            var definition = Resolve(model);
            if (definition == null)
                return;
            view.Models.Add(definition);
            // Interfaces never bind by themselves at run time; listing the implementing classes
            // too lets a binding count as found if any of them has the member.
            if (definition.IsInterface)
                view.Models.AddRange(Get(_implementations, definition.FullName));
        }

        /// <summary>
        /// Breadth-first over the type, its base class and its interfaces, stopping at the first
        /// match. A name ending in ".Name" catches explicit interface implementations. `seen` keeps
        /// an interface reached twice from being searched twice.
        /// </summary>
        private static PropertyDefinition Property(TypeDefinition type, string name)
        {
            var seen = new HashSet<TypeDefinition>();
            var todo = new Queue<TypeDefinition>(new[] { type });
            while (todo.Count > 0)
            {
                var t = todo.Dequeue();
                if (t == null || !seen.Add(t))
                    continue;
                var p = t.Properties.FirstOrDefault(x => x.Name == name || x.Name.EndsWith("." + name));
                if (p != null)
                    return p;
                todo.Enqueue(Resolve(t.BaseType));
                foreach (var i in t.Interfaces)
                    todo.Enqueue(Resolve(i.InterfaceType));
            }
            return null;
        }

        /// <summary>Types whose members a binding finds only at run time (dynamic, object, own type descriptor).</summary>
        private static bool Untyped(List<TypeDefinition> types)
        {
            // True when a type derives from DynamicObject, is System.Object itself, or directly
            // implements ICustomTypeDescriptor; any such member makes a missing member unprovable.
            return types.Any(t => Bases(t).Any(b => b.FullName == "System.Dynamic.DynamicObject" || b.FullName == "System.Object" && t == b)
                                  || t.Interfaces.Any(i => i.InterfaceType.Name == "ICustomTypeDescriptor"));
        }

        /// <summary>Types a binding resolves against when the path is read on <paramref name="types"/>; null when unknown.</summary>
        private List<TypeDefinition> Step(List<TypeDefinition> types, string name, out bool missing)
        {
            // Three outcomes: the next types, null with missing=false when the step can't be
            // judged, or null with missing=true when no listed type has the property.
            missing = false;
            if (Untyped(types))
                return null;
            // The first type that has the property decides the next type.
            var property = types.Select(t => Property(t, name)).FirstOrDefault(p => p != null);
            if (property == null)
            {
                missing = true;
                return null;
            }
            var type = Resolve(property.PropertyType);
            // Generic-parameter, object-typed and unresolvable properties end the walk without a
            // finding.
            if (type == null || property.PropertyType.IsGenericParameter || type.FullName == "System.Object")
                return null;
            var next = new List<TypeDefinition> { type };
            // An interface-typed property continues on the interface and its implementations, like
            // a view's model.
            if (type.IsInterface)
                next.AddRange(Get(_implementations, type.FullName));
            return next;
        }

        /// <summary>
        /// Finds each {Binding ...} start in an attribute value, nested markup included.
        /// </summary>
        private static readonly Regex BindingRegex = new Regex(@"\{Binding\b");

        /// <summary>
        /// Reads every binding and resource reference in a view's XAML: records paths, checks
        /// members and write-back, and for item sources checks rows and setters. It needs the
        /// view's Models already mapped.
        /// </summary>
        private void ReadBindings(View view)
        {
            foreach (var element in view.Xaml.Root.DescendantsAndSelf())
            {
                // Uses the line info kept at load.
                var line = ((System.Xml.IXmlLineInfo)element).LineNumber;
                // The location printed with every entry from this element.
                var where = Rel(view.File) + ":" + line;
                // (local name, value, full name) of each attribute; the full name lets
                // TwoWayByDefault read a prefixed attached property's namespace.
                var texts = element.Attributes().Select(a => Tuple.Create(a.Name.LocalName, a.Value, a.Name)).ToList();
                // Property-element syntax <TextBox.Text><Binding Path="Name"
                // Mode="TwoWay"/></TextBox.Text> is rewritten to its markup form. It is credited
                // to the parent element, whose name ("TextBox.Text") names the target property.
                if (element.Name.LocalName == "Binding" && element.Attribute("Path") != null)
                    texts.Add(Tuple.Create("Binding", "{Binding " + element.Attribute("Path").Value + (element.Attribute("Mode") == null ? "" : ", Mode=" + element.Attribute("Mode").Value) + "}", element.Parent.Name));
                foreach (var text in texts)
                {
                    // StaticResource and DynamicResource references anywhere in the value, nested
                    // ones included.
                    foreach (Match m in Regex.Matches(text.Item2, @"\{(StaticResource|DynamicResource)\s+(?:ResourceKey=)?([^},\s]+)"))
                        ReadResource(view, m.Groups[2].Value, element, where);
                    foreach (Match m in BindingRegex.Matches(text.Item2))
                    {
                        // Braces become parentheses so Arguments finds the binding's own closing
                        // brace past nested markup such as Converter={StaticResource X}. "{Binding
                        // Orders, Mode=TwoWay}" gives the pieces "Orders" and "Mode=TwoWay", so
                        // the path is Orders.
                        var end = Arguments(text.Item2.Replace('{', '(').Replace('}', ')'), m.Index);
                        var args = end.Count == 0 ? new List<string>() : Split(string.Join(",", end).Substring("Binding".Length).Trim(), ',').Select(a => a.Trim()).ToList();
                        var path = args.FirstOrDefault(a => a != "" && !Regex.IsMatch(a, @"^\w+\s*=")) ??
                                   args.Where(a => a.StartsWith("Path=")).Select(a => a.Substring(5).Trim()).FirstOrDefault();
                        // "." or an empty path binds the context itself; there is no member to
                        // check.
                        if (string.IsNullOrEmpty(path) || path == ".")
                            continue;
                        // Recorded before the source test, so a binding with its own source still
                        // counts as binding the name in the command and input checks.
                        view.Paths.Add(path);
                        var source = args.FirstOrDefault(a => Regex.IsMatch(a, @"^(ElementName|RelativeSource|Source)\s*="));
                        if (source != null)
                        {
                            Add(Skipped, "binding with its own source", view.Part, Rel(view.File), path + " (" + source.Split('=')[0].Trim() + ")", where);
                            continue;
                        }
                        string reason;
                        // A binding set on DataContext reads the parent's context, not the one it
                        // sets.
                        var context = text.Item1 == "DataContext" ? Context(view, element.Parent, out reason) : Context(view, element, out reason);
                        if (context == null)
                        {
                            Add(Skipped, reason, view.Part, Rel(view.File), path, where);
                            continue;
                        }
                        CheckPath(view, context, path, where);
                        // No Mode given means "Default", which is two-way only when the target
                        // property binds two-way by default.
                        var mode = args.Select(a => Regex.Match(a, @"^Mode\s*=\s*(\w+)$")).Where(x => x.Success).Select(x => x.Groups[1].Value).FirstOrDefault() ?? "Default";
                        // TwoWay, OneWayToSource, or a two-way default target means the member
                        // must take writes.
                        if (mode == "TwoWay" || mode == "OneWayToSource" || mode == "Default" && TwoWayByDefault(element, text.Item3))
                            CheckWrite(view, context, path, (text.Item3.LocalName.Contains(".") ? "" : element.Name.LocalName + ".") + text.Item3.LocalName + (mode == "Default" ? "" : " (" + mode + ")"), where);
                        // Item sources also get the row-display check and the check that something
                        // sets the member.
                        if (text.Item1 == "ItemsSource" || text.Item1 == "OriginalItemsSource")
                        {
                            CheckRows(view, element, context, path, where);
                            CheckSet(view, context, path, where);
                        }
                    }
                }
                // <StaticResource ResourceKey="X"/> element syntax; a missing key becomes "" and
                // is then skipped.
                if (element.Name.LocalName == "StaticResource" || element.Name.LocalName == "DynamicResource")
                    ReadResource(view, (string)element.Attribute("ResourceKey") ?? "", element, where);
            }
        }

        private void ReadResource(View view, string key, XElement at, string where)
        {
            // A key that is itself markup, or empty, can't be looked up by name.
            if (key.StartsWith("{") || key == "")
            {
                Add(Skipped, "resource key that is no name", view.Part, Rel(view.File), key, where);
                return;
            }
            // An x:Key anywhere in the same file counts, whatever its scope, as do global
            // dictionary keys and keys defined by code.
            var local = view.Xaml.Root.Descendants().Any(d => (string)d.Attribute(X + "Key") == key);
            if (!local && !_globalResources.Contains(key) && !_codeDefinedResources.Contains(key))
                Add(Findings, "undefined resource", view.Part, Rel(view.File), key, where);
        }

        /// <summary>What the bindings of <paramref name="element"/> read: the view model, or what a DataContext binding above points at.</summary>
        private List<TypeDefinition> Context(View view, XElement element, out string reason)
        {
            // Walks up to find what bindings on an element read. Null with a reason means not
            // judged.
            reason = null;
            // Inside a template, a style or a list's columns, the data is an item of unknown type.
            if (element != null && element.AncestorsAndSelf().Any(e => Templates.Contains(e.Name.LocalName) || e.Name.LocalName.EndsWith(".Columns")))
            {
                reason = "binding inside a template or list column (item type unknown)";
                return null;
            }
            // Climbs to the nearest element carrying a DataContext attribute, the element itself
            // included.
            for (; element != null && element.Attribute("DataContext") == null; element = element.Parent) { }
            // No DataContext above means the bindings read the view model; a view without one is
            // not judged.
            if (element == null)
            {
                reason = view.Models.Count == 0 ? "view whose view model is unknown" : null;
                return view.Models.Count == 0 ? null : view.Models;
            }
            // The DataContext binding is itself read against the context above it, so nested
            // DataContexts chain.
            var types = Context(view, element.Parent, out reason);
            if (types == null)
                return null;
            // Only plain {Binding A.B} paths are followed: in a view model with Selected : Order,
            // DataContext="{Binding Selected}" makes the bindings inside read Order.
            var m = Regex.Match(element.Attribute("DataContext").Value, @"^\{Binding\s+(?:Path=)?([\w.]+)\s*\}$");
            if (!m.Success)
            {
                reason = "binding under a DataContext that is no plain path";
                return null;
            }
            foreach (var name in m.Groups[1].Value.Split('.'))
            {
                bool missing;
                // Each segment steps through Step; an unknown step stops judging everything
                // inside.
                types = Step(types, name, out missing);
                if (types == null)
                {
                    reason = "binding under a DataContext of unknown type";
                    return null;
                }
            }
            return types;
        }

        /// <summary>
        /// Walks a binding path segment by segment and reports the first member no type in the
        /// context has.
        /// </summary>
        private void CheckPath(View view, List<TypeDefinition> context, string path, string where)
        {
            var types = context;
            foreach (var segment in path.Split('.'))
            {
                // A segment is Name, Name[key] or [key]. Anything else, such as (Grid.Row) or a
                // cast, stops the check without a finding.
                var m = Regex.Match(segment, @"^(\w*)(?:\[([^\]]*)\])?$");
                if (!m.Success)
                    return; // attached properties, casts
                bool missing;
                var owner = types;
                // A bare indexer "[0]" indexes the current types without a member step.
                if (m.Groups[1].Value != "")
                {
                    types = Step(types, m.Groups[1].Value, out missing);
                    if (missing)
                    {
                        Add(Findings, "binding to a missing member", view.Part, Rel(view.File),
                            path + ": " + string.Join(" / ", owner.Select(t => t.Name).Distinct()) + " has no " + m.Groups[1].Value, where);
                        return;
                    }
                }
                // After an indexer, the item's type is unknown, so nothing past it is judged.
                if (m.Groups[2].Success)
                {
                    // For a command dictionary, the key must be one the classes put in it. With no
                    // keys known, nothing is said: Commands[Save], where only Open and Close are
                    // added, reports "puts no Save in its Commands".
                    if (m.Groups[1].Value.EndsWith("Commands"))
                    {
                        var keys = owner.SelectMany(CommandKeys).Where(k => k.Dictionary == m.Groups[1].Value).Select(k => k.Value).ToList();
                        if (keys.Count > 0 && !keys.Contains(m.Groups[2].Value))
                            Add(Findings, "binding to a missing member", view.Part, Rel(view.File),
                                path + ": " + string.Join(" / ", owner.Select(t => t.Name).Distinct()) + " puts no " + m.Groups[2].Value + " in its " + m.Groups[1].Value, where);
                    }
                    // Ends the walk after any indexer.
                    return;
                }
                // An unjudgeable step ends the walk quietly.
                if (types == null)
                    return;
            }
        }

        /// <summary>
        /// Whether a binding on the property binds two-way by default: the control the property is set on (or named in an
        /// attached or property element name) is a WPF control, or a control of the programs whose bases are, that declares
        /// the property so, or a control of the programs that registers it so.
        /// </summary>
        private bool TwoWayByDefault(XElement element, XName property)
        {
            // A dotted property name (attached, or a property element such as TextBox.Text) names
            // its control in its first part, in the attribute's own namespace.
            var dotted = property.LocalName.Split('.');
            var control = dotted.Length == 1 ? element.Name : XName.Get(dotted[0], property.NamespaceName);
            var names = new List<string> { control.LocalName };
            var clr = Regex.Match(control.NamespaceName, @"^clr-namespace:([\w.]+)");
            TypeDefinition type;
            // For one of the programs' own controls, the check takes each base's name and that
            // base's own base name, so a WPF base beyond what resolves is still reached.
            if (clr.Success && _types.TryGetValue(clr.Groups[1].Value + "." + control.LocalName, out type))
                names = Bases(type).SelectMany(b => new[] { b.Name, b.BaseType == null ? "" : b.BaseType.Name }).ToList();
            string based;
            // The list grows while it is walked, so chains follow through: ListView gives ListBox,
            // then Selector.
            for (var i = 0; i < names.Count; i++)
                if (WpfBases.TryGetValue(names[i], out based))
                    names.Add(based);
            // Matches against both WPF's known defaults and the programs' registered ones:
            // ListView.SelectedItem is found as "Selector.SelectedItem".
            return names.Any(n => _twoWay.Contains(n + "." + dotted.Last()));
        }

        /// <summary>
        /// A two-way binding's last member has a public setter on each class the path reaches (on the interface when no
        /// class of the programs implements it); paths with indexers, casts or attached properties aren't judged.
        /// </summary>
        private void CheckWrite(View view, List<TypeDefinition> context, string path, string target, string where)
        {
            // Any segment that isn't a plain name (indexers, casts, attached properties) leaves
            // the binding unjudged.
            var names = path.Split('.');
            if (names.Any(n => !Regex.IsMatch(n, @"^\w+$")))
                return;
            bool missing;
            var types = context;
            // Every segment but the last steps through Step; an unknown step stops the check.
            foreach (var name in names.Take(names.Length - 1))
                if ((types = Step(types, name, out missing)) == null)
                    return;
            if (Untyped(types))
                return;
            // Classes are what the binding meets at run time; an interface is judged only when no
            // class implements it.
            var classes = types.Where(t => !t.IsInterface).ToList();
            // A property without a setter, or with a non-public one, on any class reached is
            // reported, each named by the type declaring it.
            var readOnly = (classes.Count > 0 ? classes : types).Select(t => Property(t, names.Last())).Where(p => p != null && (p.SetMethod == null || !p.SetMethod.IsPublic)).ToList();
            if (readOnly.Count > 0)
                Add(Findings, "binding can't write back", view.Part, Rel(view.File),
                    path + ": " + target + " binds two-way, " + string.Join(" / ", readOnly.Select(p => p.DeclaringType.Name + "." + p.Name).Distinct()) + " has no public setter", where);
        }

        // the setters called and the fields stored (or handed by ref) by the programs' methods, by name; storing null only clears
        private Dictionary<string, List<Tuple<MemberReference, MethodDefinition>>> _stores;

        /// <summary>
        /// A list's rows come from a member something sets: its setter (on its class, a base or an interface) is called, or
        /// the field its getter returns is stored, outside the setter itself; other getters and indexed paths aren't judged.
        /// </summary>
        private void CheckSet(View view, List<TypeDefinition> context, string path, string where)
        {
            // Only plain dotted paths are judged.
            var names = path.Split('.');
            if (names.Any(n => !Regex.IsMatch(n, @"^\w+$")))
                return;
            bool missing;
            var types = context;
            foreach (var name in names.Take(names.Length - 1))
                if ((types = Step(types, name, out missing)) == null)
                    return;
            if (Untyped(types))
                return;
            // Built once, on first use, and shared by every later list: all member stores in all
            // bodies of all programs' types.
            if (_stores == null)
            {
                _stores = new Dictionary<string, List<Tuple<MemberReference, MethodDefinition>>>();
                foreach (var method in _types.Values.SelectMany(t => t.Methods).Where(m => m.HasBody))
                    foreach (var i in method.Body.Instructions.Where(i => i.Previous != null && i.Previous.OpCode.Code != Mono.Cecil.Cil.Code.Ldnull))
                        if (i.Operand is FieldReference && new[] { "stfld", "stsfld", "ldflda", "ldsflda" }.Contains(i.OpCode.Name) || i.Operand is MethodReference c && c.Name.StartsWith("set_"))
                            Get(_stores, ((MemberReference)i.Operand).Name).Add(Tuple.Create((MemberReference)i.Operand, method));
            }
            // The declaring type without generic arguments, so a store through Foo<int> matches a
            // field of Foo<T>.
            Func<MemberReference, string> owner = m => m.DeclaringType.GetElementType().FullName;
            var unset = new List<PropertyDefinition>();
            // Only class properties whose getter has a body; interfaces, and properties with no
            // getter body, aren't judged.
            foreach (var p in types.Where(t => !t.IsInterface).Select(t => Property(t, names.Last())).Where(p => p != null && p.GetMethod != null && p.GetMethod.HasBody))
            {
                // The field loaded right before ret: the shape of `return _items;` and of an
                // auto-property. Any other getter gives null and isn't judged.
                var read = p.GetMethod.Body.Instructions.Where(i => (i.OpCode.Name == "ldfld" || i.OpCode.Name == "ldsfld") && i.Next.OpCode.Code == Mono.Cecil.Cil.Code.Ret)
                    .Select(i => (FieldReference)i.Operand).FirstOrDefault();
                // Set means stored outside the setter itself: the same field of the same type, or
                // a set_ call on the declaring class, a base or an interface it implements. A
                // field initializer or a constructor store counts.
                if (read != null && !Get(_stores, read.Name).Concat(Get(_stores, "set_" + p.Name)).Any(s => s.Item2 != p.SetMethod && (s.Item1 is FieldReference
                    ? s.Item1.Name == read.Name && owner(s.Item1) == owner(read) : Bases(p.DeclaringType).Any(b => b.FullName == owner(s.Item1)) || Implements(p.DeclaringType, owner(s.Item1)))))
                    unset.Add(p);
            }
            if (unset.Count > 0)
                Add(Findings, "list bound to what nothing sets", view.Part, Rel(view.File), path + ": " + string.Join(" / ", unset.Select(p => p.DeclaringType.Name + "." + p.Name).Distinct()) + " is set by nothing", where);
        }

        /// <summary>
        /// A list's rows show the item's type name when nothing shows it otherwise: no DisplayMemberPath, item template or
        /// selector (set on the list or by its style), no DataType template in the view or a dictionary, and an item type
        /// that is no string, number, enum or date, no view and has no ToString of its own (for an interface: each class
        /// implementing it). Grids and list views with columns show columns; items of unknown type aren't judged.
        /// </summary>
        private void CheckRows(View view, XElement list, List<TypeDefinition> context, string path, string where)
        {
            // A DataGrid, a ListView with a View, or a list whose rows are already shown by
            // DisplayMemberPath or a template is never reported.
            if (list.Name.LocalName == "DataGrid" || list.Attribute("View") != null || list.Elements().Any(e => e.Name.LocalName.EndsWith(".View")) || Shows(view, list))
                return;
            var names = path.Split('.');
            if (names.Any(n => !Regex.IsMatch(n, @"^\w+$")))
                return;
            bool missing;
            var types = context;
            foreach (var name in names.Take(names.Length - 1))
                if ((types = Step(types, name, out missing)) == null)
                    return;
            // The last segment's property type gives the item type through its IEnumerable<T>.
            var property = types.Select(t => Property(t, names.Last())).FirstOrDefault(p => p != null);
            var item = property == null ? null : ItemType(property.PropertyType);
            // int? items are judged as int.
            if (item is GenericInstanceType nullable && nullable.ElementType.FullName == "System.Nullable`1")
                item = nullable.GenericArguments[0];
            var type = item == null || item.IsGenericParameter ? null : Resolve(item);
            // No known item type is listed as not judged and then stops.
            if (type == null || type.FullName == "System.Object")
                Add(Skipped, "list whose item type is unknown", view.Part, Rel(view.File), path, where);
            // Strings, numbers, enums, dates, times and Guids show their own value.
            if (type == null || type.FullName == "System.Object" || type.IsEnum || type.IsPrimitive
                || new[] { "System.String", "System.Decimal", "System.DateTime", "System.DateTimeOffset", "System.TimeSpan", "System.Guid" }.Contains(type.FullName))
                return;
            // DataTemplates with a DataType in the same file or in any dictionary count as showing
            // their type.
            var templated = _templates.Where(t => t.File == view.File || _dictionaries.Contains(t.File)).SelectMany(t => t.Models).ToList();
            // an interface's rows are of the classes implementing it, an abstract class's of the classes deriving from it
            var kinds = type.IsInterface ? Get(_implementations, type.FullName) : type.IsAbstract ? _types.Values.Where(t => !t.IsAbstract && Bases(t).Skip(1).Contains(type)).ToList() : new List<TypeDefinition>();
            // An interface with no implementing class, or an abstract class with no concrete
            // derived class, is judged by itself.
            if (kinds.Count == 0)
                kinds = new List<TypeDefinition> { type };
            // A KeyValuePair item is always reported. Any other type is shown when each kind has,
            // in its bases, a type with a DataTemplate, a WPF control or FrameworkElement (by
            // itself or its direct base), or a ToString declared below System.Object or
            // System.ValueType.
            var shown = type.FullName != "System.Collections.Generic.KeyValuePair`2" && kinds.All(k => Bases(k).Any(b =>
                templated.Contains(b) || new[] { b.FullName, b.BaseType == null ? "" : b.BaseType.FullName }.Any(n => n.StartsWith("System.Windows.Controls.") || n == "System.Windows.FrameworkElement")
                || b.FullName != "System.Object" && b.FullName != "System.ValueType" && b.Methods.Any(m => m.Name == "ToString" && !m.HasParameters && !m.IsStatic)));
            // The printed type drops namespaces and arity: Ns.Pair`2<Ns.A,Ns.B> prints as
            // Pair<A,B>.
            if (!shown)
                Add(Findings, "row shows a type name", view.Part, Rel(view.File), path + " -> " + Regex.Replace(item.FullName, @"[\w.]*\.|`\d+", ""), where);
        }

        /// <summary>
        /// Matches both attribute names and property-element names, such as "ListBox.ItemTemplate".
        /// </summary>
        private static readonly Regex RowShown = new Regex(@"(^|\.)(DisplayMemberPath|ItemTemplate|ItemTemplateSelector)$");

        /// <summary>DisplayMemberPath, ItemTemplate or ItemTemplateSelector set on the list, or by its own, keyed or implicit style (and what it is based on).</summary>
        private bool Shows(View view, XElement list)
        {
            // Set directly on the list, as an attribute or a property element.
            if (list.Attributes().Select(a => a.Name.LocalName).Concat(list.Elements().Select(e => e.Name.LocalName)).Any(RowShown.IsMatch))
                return true;
            // Styles of the list's own file and of every dictionary file, with no scope test.
            var styles = _styles.Where(s => s.Item1 == view.File || _dictionaries.Contains(s.Item1)).Select(s => s.Item2).ToList();
            // Styles whose x:Key the value references as {StaticResource key} or {DynamicResource
            // key}.
            Func<string, IEnumerable<XElement>> keyed = value => styles.Where(s => s.Attribute(X + "Key") != null
                && Regex.IsMatch(value ?? "", @"^\{(Static|Dynamic)Resource\s+(ResourceKey=)?" + Regex.Escape(s.Attribute(X + "Key").Value) + @"\s*\}$"));
            // Starts from an inline ListBox.Style, the style its Style attribute names, and
            // implicit styles whose TargetType is the list's element name, with or without x:Type
            // or a prefix.
            var todo = new Queue<XElement>(list.Elements().Where(e => e.Name.LocalName.EndsWith(".Style")).SelectMany(e => e.Elements())
                .Concat(keyed((string)list.Attribute("Style")))
                .Concat(styles.Where(s => s.Attribute(X + "Key") == null && Regex.IsMatch((string)s.Attribute("TargetType") ?? "", @"^(\{x:Type\s+)?(\w+:)?" + list.Name.LocalName + @"\s*\}?$"))));
            // Follows BasedOn chains. `seen` stops a style already checked, so cycles end.
            for (var seen = new HashSet<XElement>(); todo.Count > 0;)
            {
                var style = todo.Dequeue();
                if (!seen.Add(style))
                    continue;
                // Only setters whose nearest Style ancestor is this style count; setters of styles
                // nested in its resources don't.
                if (style.Descendants().Any(e => e.Name.LocalName == "Setter" && e.Ancestors().First(a => a.Name.LocalName == "Style") == style && RowShown.IsMatch((string)e.Attribute("Property") ?? "")))
                    return true;
                foreach (var based in keyed((string)style.Attribute("BasedOn")))
                    todo.Enqueue(based);
            }
            return false;
        }

        /// <summary>The T of the IEnumerable&lt;T&gt; a collection type is (its bases and interfaces read with their generic arguments); null when none.</summary>
        private static TypeReference ItemType(TypeReference collection)
        {
            // Breadth-first over the collection type, its base class and interfaces, carrying
            // generic arguments through.
            var todo = new Queue<TypeReference>(new[] { collection });
            while (todo.Count > 0)
            {
                var type = todo.Dequeue();
                var generic = type as GenericInstanceType;
                if (generic != null && generic.ElementType.FullName == "System.Collections.Generic.IEnumerable`1")
                    return generic.GenericArguments[0];
                var definition = Resolve(type);
                // A type that can't be resolved ends that branch only.
                if (definition == null)
                    continue;
                Func<TypeReference, TypeReference> put = null;
                put = t =>
                {
                    var p = t as GenericParameter;
                    // A type parameter of the definition at position N is replaced by the current
                    // instance's Nth argument.
                    if (p != null && p.Type == GenericParameterType.Type && generic != null && p.Position < generic.GenericArguments.Count)
                        return generic.GenericArguments[p.Position];
                    var g = t as GenericInstanceType;
                    if (g == null)
                        return t;
                    // Builds a fresh instance so nested arguments are substituted too: IList<T>
                    // becomes IList<Order>.
                    var made = new GenericInstanceType(g.ElementType);
                    foreach (var a in g.GenericArguments)
                        made.GenericArguments.Add(put(a));
                    return made;
                };
                foreach (var next in new[] { definition.BaseType }.Concat(definition.Interfaces.Select(i => i.InterfaceType)).Where(t => t != null))
                    todo.Enqueue(put(next));
            }
            // Only IEnumerable<T> counts; a list typed by non-generic IEnumerable gives null.
            return null;
        }

        private IEnumerable<Use> CommandKeys(TypeDefinition type)
        {
            // Keys filled by the class and by each of its bases; keys computed at run time, whose
            // Value is null, are dropped.
            return Bases(type).SelectMany(t => Get(_commandKeys, t.FullName)).Where(k => k.Value != null);
        }

        private static bool IsCommand(TypeReference type)
        {
            var t = Resolve(type);
            // ICommand itself, or any resolvable class in the chain that lists ICommand among its
            // own interfaces.
            return t != null && (t.FullName == "System.Windows.Input.ICommand" || Bases(t).Any(b => b.Interfaces.Any(i => i.InterfaceType.FullName == "System.Windows.Input.ICommand")));
        }

        // ---- The run ----------------------------------------------------------------------------------------------

        public ViewsCheck Run()
        {
            // Order matters: code before XAML so two-way registrations are known, then view models
            // before bindings, since Context reads Models. All checks then read the Paths
            // gathered.
            ReadCode();
            ReadXaml();
            // Assembly name maps to its part; for a duplicate assembly name the first part wins.
            var partOf = _parts.GroupBy(p => p.Assembly).ToDictionary(g => g.Key, g => g.First());
            // views written in code alone (a BaseView<TViewModel> class with no XAML) bind nothing
            var written = new HashSet<TypeDefinition>(_views.Select(v => v.Type).Where(t => t != null));
            // Concrete classes deriving from BaseView<T> with no XAML of their own become views,
            // so their models count as shown even though they bind nothing.
            foreach (var type in _types.Values.Where(t => t.IsClass && !t.IsAbstract && !written.Contains(t) && Bases(t).Any(b => b.BaseType is GenericInstanceType g && g.ElementType.Name == "BaseView`1")))
                _views.Add(new View { Part = partOf[type.Module.Assembly.Name.Name], Type = type, Name = type.FullName + " (a class with no XAML)" });
            // MapModels has to come first: ReadBindings resolves every binding against the models.
            foreach (var view in _views)
            {
                MapModels(view);
                if (view.Xaml != null)
                    ReadBindings(view);
            }

            // 1. regions shown in and not hosted
            var regionConstants = new List<Tuple<Part, string, string>>();
            // Region constants: string constants shaped "word:word", held by a type whose name
            // contains Region, or by a field named for a region with a value ending in Region.
            foreach (var part in _parts.Where(p => p.Built != null))
                foreach (var type in part.Built.MainModule.GetTypes())
                    foreach (var field in type.Fields.Where(f => f.HasConstant && f.Constant is string s && Regex.IsMatch(s, @"^\w+:\w+$")
                        && (type.Name.Contains("Region") || f.Name.ToLower().Contains("region") && s.EndsWith("Region"))))
                        regionConstants.Add(Tuple.Create(part, type.Name + "." + field.Name, (string)field.Constant));
            // Each region code shows a view in must be hosted by some XAML RegionName.
            foreach (var use in _regionUses)
            {
                if (use.Value == null)
                    Add(Skipped, "region named at run time", use.Part, Rel(use.File), use.Text, Rel(use.File) + ":" + use.Line);
                else if (!_hosted.Contains(use.Value))
                    Add(Findings, "unhosted region", use.Part, Rel(use.File), use.Value, Rel(use.File) + ":" + use.Line);
            }
            // Regions code uses, already reported above when unhosted, so the constants check
            // below doesn't report them again.
            var used = new HashSet<string>(_regionUses.Select(u => u.Value).Where(v => v != null));
            // One entry per constant value that is neither hosted nor used, naming every constant
            // that holds it.
            foreach (var c in regionConstants.Where(c => !_hosted.Contains(c.Item3) && !used.Contains(c.Item3)).GroupBy(c => c.Item3))
                Add(Findings, "unhosted region", c.First().Item1, "region constants", c.Key + " (" + string.Join(", ", c.Select(x => x.Item2)) + ", declared only)", c.First().Item1.Folder);

            // 2. navigation targets nobody registers
            foreach (var use in _navigations)
            {
                // A target is registered when its name matches or its short type name does:
                // "Ns.OrdersView" also matches "type:OrdersView".
                if (use.Value == null)
                    Add(Skipped, "view name computed at run time", use.Part, Rel(use.File), use.Text, Rel(use.File) + ":" + use.Line);
                else if (!_registered.Contains(use.Value) && !_registered.Contains("type:" + use.Value.Split('.').Last()))
                    Add(Findings, "unregistered navigation target", use.Part, Rel(use.File), use.Value.Replace("type:", "") + " (" + use.Text + ")", Rel(use.File) + ":" + use.Line);
            }

            // 3. resources read by code
            foreach (var use in _codeResources.Where(u => !_globalResources.Contains(u.Value) && !_codeDefinedResources.Contains(u.Value)))
                Add(Findings, "undefined resource", use.Part, Rel(use.File), use.Value, Rel(use.File) + ":" + use.Line);

            // 5. commands offered and not bound
            var modelViews = new Dictionary<TypeDefinition, List<View>>();
            foreach (var view in _views)
                foreach (var model in view.Models.Where(m => !m.IsInterface))
                    Get(modelViews, model).Add(view);
            // View models: concrete classes whose name ends with ViewModel or which implement an
            // interface named so.
            foreach (var type in _types.Values.Where(t => t.IsClass && !t.IsAbstract && (t.Name.EndsWith("ViewModel") || t.Interfaces.Any(i => i.InterfaceType.Name.EndsWith("ViewModel")))))
            {
                // partOf knows every assembly _types came from, so this lookup always finds a
                // part.
                var part = partOf[type.Module.Assembly.Name.Name];
                // Offers public command properties of the class and of its bases while they are in
                // the programs' assemblies, plus dictionary keys whose dictionary is a property of
                // the class. Commands["Save"] becomes ("Save", "Commands[Save]", "file:line").
                // Duplicates by path are dropped.
                var offered = Bases(type).TakeWhile(t => partOf.ContainsKey(t.Module.Assembly.Name.Name))
                    .SelectMany(t => t.Properties.Where(p => p.GetMethod != null && p.GetMethod.IsPublic && IsCommand(p.PropertyType)).Select(p => Tuple.Create(p.Name, p.Name, "")))
                    .Concat(CommandKeys(type).Where(k => Property(type, k.Dictionary) != null).Select(k => Tuple.Create(k.Value, k.Dictionary + "[" + k.Value + "]", Rel(k.File) + ":" + k.Line)))
                    .GroupBy(c => c.Item2).Select(g => g.First()).ToList();
                if (offered.Count == 0)
                    continue;
                List<View> views;
                // No view takes the model, so it may be shown through a template or a parent; this
                // is not judged.
                if (!modelViews.TryGetValue(type, out views))
                {
                    foreach (var c in offered)
                        Add(Skipped, "command of a view model that no view takes (bound through a template or a parent)", part, type.FullName, c.Item2, c.Item3);
                    continue;
                }
                var viewNames = string.Join(", ", views.Select(v => v.Name));
                // the view model's own code or its views' code-behind may run an entry
                var code = new HashSet<string>(Bases(type).Concat(views.Select(v => v.Type).Where(t => t != null)).SelectMany(t => Get(_classFiles, Key(t))));
                foreach (var c in offered)
                {
                    // Bound means a path equal to it or ending in "." plus it:
                    // "DataContext.Commands[Save]" binds Commands[Save].
                    if (views.Any(v => v.Paths.Any(p => Bound(p, c.Item2, false))) || _runCommands.Any(r => r.Value == c.Item2 && code.Contains(r.File)))
                        continue;
                    // Another view reaching it through a dotted path such as Child.SaveCommand,
                    // not through DataContext, is taken as a parent binding it and listed apart.
                    var elsewhere = _views.Except(views).Where(v => v.Paths.Any(p => p.Contains(".") && Bound(p, c.Item2, false) && !p.StartsWith("DataContext."))).ToList();
                    if (elsewhere.Count > 0)
                        Add(Skipped, "command bound by another (parent) view", views[0].Part, viewNames, type.Name + "." + c.Item2 + " in " + string.Join(", ", elsewhere.Select(v => v.Name)), c.Item3);
                    else
                        Add(Findings, "unbound command", views[0].Part, viewNames, type.Name + "." + c.Item2, c.Item3 == "" ? type.FullName : c.Item3);
                }
            }
            // 6. dialog requests raised and bound by no view that shows the view model (or a DataTemplate for it, or its code-behind)
            foreach (var t in _templates)
                foreach (var model in t.Models)
                    Get(modelViews, model).Add(t);
            // From here on, typed DataTemplates count as views of their model too.
            foreach (var pair in modelViews)
            {
                var type = pair.Key;
                var views = pair.Value;
                var viewNames = string.Join(", ", views.Select(v => v.Name));
                // Code-behind is the XAML's .xaml.cs file; any whole-word mention of the request
                // there counts as showing it.
                var codeBehind = string.Concat(views.Where(v => v.File != null && File.Exists(v.File + ".cs")).Select(v => File.ReadAllText(v.File + ".cs")));
                // Requests are public properties whose type implements an interface named
                // IInteractionRequest, taken from the programs' part of the chain, one per name.
                foreach (var request in Bases(type).TakeWhile(t => partOf.ContainsKey(t.Module.Assembly.Name.Name)).SelectMany(t => t.Properties)
                    .Where(p => p.GetMethod != null && p.GetMethod.IsPublic && IsRequest(p.PropertyType)).GroupBy(p => p.Name).Select(g => g.First()))
                {
                    // A request the model never raises is not reported, bound or not.
                    var where = Raised(type, request);
                    // Bound by its own name or through DataContext.Name from a child element.
                    if (where == null || views.Any(v => v.Paths.Any(p => p == request.Name || p.EndsWith("DataContext." + request.Name)))
                        || Regex.IsMatch(codeBehind, @"\b" + request.Name + @"\b"))
                        continue;
                    Add(Findings, "unbound dialog request", views[0].Part, viewNames, type.Name + "." + request.Name, where);
                }
            }

            // 7. inputs (public setters) that the CanExecute of a bound command reads and no view showing the view model binds
            var inputs = new List<Tuple<TypeDefinition, List<View>, PropertyDefinition, string>>();
            foreach (var pair in modelViews)
            {
                // Only the part of the chain inside the programs' assemblies, whose IL can be
                // read.
                var chain = Bases(pair.Key).TakeWhile(t => partOf.ContainsKey(t.Module.Assembly.Name.Name)).ToList();
                var bound = pair.Value.SelectMany(v => v.Paths).ToList();
                // A view binds an input through its name, a member of it, or DataContext.Name: for
                // Filter, "Filter", "Filter.Text" and "DataContext.Filter" all count.
                Func<string, bool> binds = name => bound.Any(p => p == name || p.StartsWith(name + ".") || p.EndsWith("DataContext." + name) || p.Contains("DataContext." + name + "."));
                // Commands with a CanExecute that a view binds. Global ones are looked for in
                // every view, and a dictionary entry, whose key differs from its path, is matched
                // by "[key]"; one entry is kept per path.
                foreach (var command in chain.SelectMany(CanExecutes).Where(c => c.Item2 != null && (c.Item3.StartsWith("global") ? _views.SelectMany(v => v.Paths) : bound).Any(p => Bound(p, c.Item1, c.Item1 != c.Item3)))
                    .GroupBy(c => c.Item3).Select(g => g.First()))
                    foreach (var input in Reads(command.Item2, chain).Where(p => p.SetMethod != null && p.SetMethod.IsPublic && !binds(p.Name)))
                        if (!inputs.Any(i => i.Item1 == pair.Key && i.Item3.Name == input.Name))
                            inputs.Add(Tuple.Create(pair.Key, pair.Value, input, command.Item2.DeclaringType.Name + "." + command.Item2.Name + " for " + command.Item3));
            }
            // code that sets an input (its setter or backing field) outside the setter and the view model's constructors;
            // writing null or 0 only clears it
            var setters = new HashSet<string>(inputs.SelectMany(i => new[] { "set_" + i.Item3.Name, BackingField(i.Item3) ?? "" }));
            var sets = new List<Tuple<MemberReference, MethodDefinition>>();
            // Every call to a listed setter, and every stfld of a listed field, across all bodies,
            // except right after ldnull or ldc.i4.0.
            foreach (var method in _types.Values.SelectMany(t => t.Methods).Where(m => m.HasBody))
                foreach (var i in method.Body.Instructions.Where(i => (i.OpCode.Code == Mono.Cecil.Cil.Code.Call || i.OpCode.Code == Mono.Cecil.Cil.Code.Callvirt || i.OpCode.Code == Mono.Cecil.Cil.Code.Stfld)
                    && setters.Contains(((MemberReference)i.Operand).Name) && !(i.Previous.OpCode.Code == Mono.Cecil.Cil.Code.Ldnull || i.Previous.OpCode.Code == Mono.Cecil.Cil.Code.Ldc_I4_0)))
                    sets.Add(Tuple.Create((MemberReference)i.Operand, method));
            foreach (var input in inputs)
            {
                // The first view's part places the entry in the report.
                var part = input.Item2[0].Part;
                var viewNames = string.Join(", ", input.Item2.Select(v => v.Name));
                // The backing field name, compared with stfld stores below.
                var field = BackingField(input.Item3);
                // Full names of the interfaces in the model's chain, so a setter called through an
                // interface counts.
                var faces = Bases(input.Item1).SelectMany(t => t.Interfaces).Select(f => f.InterfaceType.FullName).ToList();
                // Set by code means: outside the setter itself and the constructors of the model's
                // chain, into the backing field of the declaring type, or through the setter on a
                // class of the chain or an interface it implements.
                var by = sets.Where(x => x.Item2 != input.Item3.SetMethod && !(x.Item2.IsConstructor && Bases(input.Item1).Contains(x.Item2.DeclaringType))
                    && (x.Item1.Name == field && Resolve(x.Item1.DeclaringType) == input.Item3.DeclaringType
                        || x.Item1.Name == input.Item3.SetMethod.Name && Resolve(x.Item1.DeclaringType) is TypeDefinition d && (Bases(input.Item1).Contains(d) || faces.Contains(d.FullName))))
                    .Select(x => x.Item2.DeclaringType.Name + "." + x.Item2.Name).Distinct().ToList();
                // An input code sets is listed apart, naming at most three setters.
                if (by.Count > 0)
                    Add(Skipped, "input set by code", part, viewNames, input.Item1.Name + "." + input.Item3.Name, "set in " + string.Join(", ", by.Take(3)) + (by.Count > 3 ? ", ..." : ""));
                else
                    Add(Findings, "unbound input", part, viewNames, input.Item1.Name + "." + input.Item3.Name, "read by " + input.Item4);
            }

            // Paths of every view; a global command is bound anywhere its "[name]" appears.
            var paths = _views.SelectMany(v => v.Paths).ToList();
            foreach (var use in _globalCommands)
            {
                if (use.Value == null)
                    Add(Skipped, "global command named at run time", use.Part, Rel(use.File), use.Text, Rel(use.File) + ":" + use.Line);
                else if (!paths.Any(p => p.Contains("[" + use.Value + "]")))
                    Add(Findings, "unbound command", use.Part, "global commands", use.Value, Rel(use.File) + ":" + use.Line);
            }

            // 8. buttons outside the rows that hand their command a list's selection (null while no row is chosen), which
            // the command's CanExecute or handler reads a member of before testing it for null
            foreach (var view in _views.Where(v => v.Xaml != null))
            {
                // Elements outside item templates; a button inside a row always has its item.
                var outside = view.Xaml.Root.DescendantsAndSelf().Where(e => !e.Ancestors().Any(a => a.Name.LocalName == "DataTemplate" || a.Name.LocalName == "HierarchicalDataTemplate")).ToList();
                // Properties a SelectedItem="{Binding X}" fills, which are null while no row is
                // chosen.
                var selections = outside.Select(e => Regex.Match((string)e.Attribute("SelectedItem") ?? "", @"^\{Binding\s+(?:Path=)?(\w+)\s*\}$")).Where(m => m.Success).Select(m => m.Groups[1].Value).ToList();
                // Command sources that hand their command a parameter.
                foreach (var button in outside.Where(e => e.Attribute("Command") != null && e.Attribute("CommandParameter") != null))
                {
                    // The parameter must be SelectedItem (or one of its members) of a named
                    // element, or a view model property a SelectedItem binds. The command must be
                    // a plain path.
                    var parameter = Regex.Match(button.Attribute("CommandParameter").Value, @"^\{Binding\s+(?:Path=)?([\w.]+)\s*(,\s*ElementName=\w+\s*)?\}$");
                    var command = Regex.Match(button.Attribute("Command").Value, @"^\{Binding\s+(?:Path=)?([\w\[\]]+)\s*\}$");
                    string reason;
                    var context = command.Success && parameter.Success && (parameter.Groups[2].Success ? Regex.IsMatch(parameter.Groups[1].Value, @"^SelectedItem(\.\w+)?$") : selections.Contains(parameter.Groups[1].Value))
                        ? Context(view, button, out reason) : null;
                    if (context == null)
                        continue;
                    // Pairs each concrete context class with the commands its chain makes whose
                    // binding name is the button's Command path.
                    foreach (var m in context.Where(t => !t.IsInterface).SelectMany(t => Bases(t).TakeWhile(b => partOf.ContainsKey(b.Module.Assembly.Name.Name))
                        .SelectMany(CanExecutes).Where(c => c.Item3 == command.Groups[1].Value).Select(c => Tuple.Create(t, c))))
                    {
                        // a CanExecute that tests it first keeps the handler from it
                        var c = m.Item2;
                        // Set by ReadFirst when the value is null-tested before any read.
                        var tested = false;
                        // Overrides are looked up from the class that owns this command.
                        _model = m.Item1;
                        // "argN" is the parameter's IL slot; an instance method's first parameter
                        // has Sequence 1, since arg0 is this.
                        var can = c.Item2 != null && c.Item2.HasParameters ? ReadFirst(c.Item2, new[] { "arg" + c.Item2.Parameters[0].Sequence }, new HashSet<string>(), out tested) : null;
                        // The handler is followed only when CanExecute neither reads the value nor
                        // tests it first.
                        var handler = can == null && !tested && c.Item4 != null ? ReadFirst(c.Item4, new[] { "arg" + c.Item4.Parameters[0].Sequence }, new HashSet<string>(), out tested) : null;
                        if (can == null && handler == null)
                            continue;
                        // Names the method where the read was found when it isn't the command's
                        // own.
                        var by = can != null ? "CanExecute " + Name(c.Item2) + (can == c.Item2 ? "" : " (in " + Name(can) + ")") : "handler " + Name(c.Item4) + (handler == c.Item4 ? "" : " (in " + Name(handler) + ")");
                        Add(Findings, "button acts on a row it may not have", view.Part, Rel(view.File), command.Groups[1].Value + " gets " + button.Attribute("CommandParameter").Value
                            + ": its " + by + " reads a member of it before testing it for null", Rel(view.File) + ":" + ((System.Xml.IXmlLineInfo)button).LineNumber);
                        // One entry per button, even when several classes or commands would report
                        // it.
                        break;
                    }
                }
            }
            // 9. forms (UI elements: a report's visual form and the like) a view model sets that no view showing it shows
            // (binds, or names in its code); setting null only clears it
            foreach (var pair in modelViews)
            {
                // The model's chain within the programs, whose bodies can be read.
                var chain = Bases(pair.Key).TakeWhile(t => partOf.ContainsKey(t.Module.Assembly.Name.Name)).ToList();
                var views = pair.Value;
                // All source files of the views' classes, read once; any whole-word mention of a
                // form there counts as showing it.
                var code = string.Concat(views.Where(v => v.Type != null).SelectMany(v => Get(_classFiles, Key(v.Type))).Distinct().Select(File.ReadAllText));
                // Nested types too, so stores made in lambdas, iterators and async methods are
                // seen.
                var methods = chain.SelectMany(Nested).SelectMany(t => t.Methods).Where(m => m.HasBody).ToList();
                // Public UI-element properties, one per name.
                foreach (var form in chain.SelectMany(t => t.Properties).Where(p => p.GetMethod != null && p.GetMethod.IsPublic && IsElement(p.PropertyType)).GroupBy(p => p.Name).Select(g => g.First()))
                {
                    // Shown when bound by any view of the model, or named in their code.
                    if (views.Any(v => v.Paths.Any(p => Bound(p, form.Name, false))) || Regex.IsMatch(code, @"\b" + form.Name + @"\b"))
                        continue;
                    var field = BackingField(form);
                    // Set when some method other than the setter calls the setter on a chain
                    // class, or stores the backing field of a chain class, not right after ldnull.
                    var set = methods.FirstOrDefault(m => m != form.SetMethod && m.Body.Instructions.Any(i => i.Previous != null && i.Previous.OpCode.Code != Mono.Cecil.Cil.Code.Ldnull
                        && (i.Operand is MethodReference c && c.Name == "set_" + form.Name && chain.Contains(Resolve(c.DeclaringType))
                            || i.OpCode.Code == Mono.Cecil.Cil.Code.Stfld && ((FieldReference)i.Operand).Name == field && chain.Contains(Resolve(((FieldReference)i.Operand).DeclaringType)))));
                    // A form never set is not reported.
                    if (set != null)
                        Add(Findings, "unshown form", views[0].Part, string.Join(", ", views.Select(v => v.Name)), pair.Key.Name + "." + form.Name, "set in " + Name(set));
                }
            }
            // 10. trees (IConnectionTree views, which a company's row adds under it) whose view model isn't the
            // ICompanyConnectionInfo the row reads their counts through
            foreach (var view in _views.Where(v => v.Type != null && Implements(v.Type, "LANBEREL.Infrastructure.Interface.Controls.IConnectionTree")))
                foreach (var model in view.Models.Where(m => !Implements(m, "LANBEREL.Infrastructure.Interface.Entities.ICompanyConnectionInfo")))
                    Add(Findings, "tree whose view model isn't a connection info", view.Part, view.Name, model.FullName, view.Name);
            // Views with no mapped model were judged nowhere above and are listed apart.
            foreach (var view in _views.Where(v => v.Models.Count == 0))
                Add(Skipped, "view whose view model is unknown", view.Part, view.Name, view.Type == null ? "class not built" : view.Type.FullName, view.Name);
            return this;
        }

        /// <summary>Whether the type (a class or an interface) or one of its bases implements the interface named.</summary>
        private static bool Implements(TypeDefinition type, string face)
        {
            // Also follows interfaces that inherit the interface named.
            return Bases(type).SelectMany(t => t.Interfaces).Any(i => i.InterfaceType.FullName == face || Resolve(i.InterfaceType) is TypeDefinition d && Implements(d, face));
        }

        /// <summary>A type and the types nested in it (lambdas' closures, iterators' and async methods' state machines).</summary>
        private static IEnumerable<TypeDefinition> Nested(TypeDefinition type)
        {
            // Lambdas' closures, iterators and async state machines are nested types holding their
            // own methods.
            return new[] { type }.Concat(type.NestedTypes.SelectMany(Nested));
        }

        /// <summary>A UI element: WPF's UIElement, FrameworkElement or a control, or a class of the programs deriving from one (WPF itself isn't read).</summary>
        private static bool IsElement(TypeReference type)
        {
            // Walks the type and its bases while they resolve; a WPF type is recognized by name
            // alone, because WPF isn't loaded.
            for (var t = type; t != null; t = Resolve(t).BaseType)
            {
                // Non-generic types in System.Windows.Controls count as controls.
                if (t.FullName == "System.Windows.UIElement" || t.FullName == "System.Windows.FrameworkElement" || t.Namespace == "System.Windows.Controls" && !(t is GenericInstanceType))
                    return true;
                // Stops at the first base that can't be resolved.
                if (Resolve(t) == null)
                    return false;
            }
            return false;
        }

        private static bool IsRequest(TypeReference type)
        {
            var t = Resolve(type);
            // Recognized by the interface's short name on the type or any base.
            return t != null && Bases(t).Any(b => b.Interfaces.Any(i => i.InterfaceType.Name == "IInteractionRequest"));
        }

        /// <summary>The names raised in the classes given (and their bases): Raise called on them, or on what they flow into.</summary>
        private HashSet<string> RaisedNames(IEnumerable<string> keys)
        {
            // Materialized once, since the keys are read twice.
            keys = keys.ToList();
            // Names Raise is called on directly in the classes.
            var names = new HashSet<string>(keys.SelectMany(k => Get(_raises, k)).Select(u => u.Value));
            var flows = keys.SelectMany(k => Get(_flows, k)).Where(f => f.Item3 == null).ToList();
            // Through plain aliases "target = source": when the target is raised, so is the
            // source. With `Request = _confirm;` and `Request.Raise(...)`, _confirm counts. The
            // loop repeats until nothing new is added.
            while (flows.RemoveAll(f => names.Contains(f.Item1) && names.Add(f.Item2)) > 0) { }
            return names;
        }

        private IEnumerable<string> Keys(TypeDefinition type)
        {
            // Source keys of the type and its bases, in the form ReadCode filed them under.
            return Bases(type).Select(Key);
        }

        /// <summary>Where the view model raises the request (its property, backing field or an alias; or the request handed to a method or an initialized object that raises it); null when nowhere.</summary>
        private string Raised(TypeDefinition type, PropertyDefinition request)
        {
            // The property's name and its backing field; compiler-named fields such as
            // <X>k__BackingField fail the plain-word test.
            var names = new[] { request.Name, BackingField(request) }.Where(n => n != null && Regex.IsMatch(n, @"^\w+$")).ToList();
            // A pattern for either name, with an optional this.
            var named = "(?:this\\.)?(?:" + string.Join("|", names) + ")";
            var keys = Keys(type).ToList();
            var aliases = new HashSet<string>(names);
            var flows = keys.SelectMany(k => Get(_flows, k)).Where(f => f.Item3 == null).ToList();
            // Aliases in the other direction: `var r = Request;` makes r the request too.
            while (flows.RemoveAll(f => aliases.Contains(f.Item2) && aliases.Add(f.Item1)) > 0) { }
            // The first Raise on any alias is reported as the request's place.
            var site = keys.SelectMany(k => Get(_raises, k)).FirstOrDefault(u => aliases.Contains(u.Value));
            if (site != null)
                return Rel(site.File) + ":" + site.Line;
            // Handed into an object initializer, `new ConfirmDialog { Request = _confirm }`, it
            // counts when that class raises its member Request.
            foreach (var flow in keys.SelectMany(k => Get(_flows, k)).Where(f => f.Item3 != null && names.Contains(f.Item2)))
            {
                // The first type with that short name is taken.
                TypeDefinition target = _types.Values.FirstOrDefault(t => t.Name == flow.Item3);
                if (target != null && RaisedNames(Keys(target)).Contains(flow.Item1))
                    return "handed to " + target.Name + "." + flow.Item1;
            }
            // Handed to a method as an argument, it counts when that method's parameter at the
            // same place is raised in its class.
            foreach (var file in keys.SelectMany(k => Get(_classFiles, k)).Distinct())
            {
                var text = File.ReadAllText(file);
                // The request written as an argument, followed by ',' or ')'.
                foreach (Match m in Regex.Matches(text, @"(?<![\w.])" + named + @"\s*[,)]"))
                {
                    // The nearest call within 300 characters before, whose arguments include the
                    // request by name.
                    var call = Regex.Matches(text.Substring(0, m.Index), @"(\w+)\s*\(").Cast<Match>().Where(c => c.Index > m.Index - 300).LastOrDefault(c => Arguments(text, c.Index + c.Length - 1).Any(a => Regex.IsMatch(a, "^" + named + "$")));
                    if (call == null)
                        continue;
                    // Its place among the call's arguments, for matching the declared parameter.
                    var index = Arguments(text, call.Index + call.Length - 1).FindIndex(a => Regex.IsMatch(a, "^" + named + "$"));
                    // Every declaration of that method name with a named parameter at that place;
                    // the first whose class raises the parameter answers.
                    foreach (var method in Get(_methods, call.Groups[1].Value).Where(d => d.Item2.Count > index && d.Item2[index] != ""))
                    {
                        // The type whose source key matches the declaring class.
                        var owner = _types.Values.FirstOrDefault(t => Key(t) == method.Item1);
                        if (owner != null && RaisedNames(Keys(owner)).Contains(method.Item2[index]))
                            return Rel(file) + ":" + LineAt(text, m.Index) + " handed to " + owner.Name + "." + call.Groups[1].Value;
                    }
                }
            }
            // Never raised, so Run doesn't report the request.
            return null;
        }

        /// <summary>
        /// The commands a class makes with a can-execute or a one-parameter execute delegate (DelegateCommand and the
        /// like, wrapped or not): the name views bind, the can-execute method (null when none), the binding name
        /// (Commands[key] for a dictionary entry, global Commands[key] for a global command it registers), and the
        /// execute method (null when it takes no parameter).
        /// </summary>
        private static IEnumerable<Tuple<string, MethodDefinition, string, MethodDefinition>> CanExecutes(TypeDefinition type)
        {
            // Reads each method's IL in order. `SaveCommand = new DelegateCommand<Order>(Save,
            // CanSave);` compiles to ldftn Save, newobj Action<Order>, ldftn CanSave, newobj
            // Func<Order,bool>, newobj DelegateCommand, call set_SaveCommand, and yields
            // ("SaveCommand", CanSave, "SaveCommand", Save).
            foreach (var method in type.Methods.Where(m => m.HasBody))
            {
                // Delegates made since the last store: a Func<...,bool> or Predicate<T> gives the
                // can-execute method, an Action<T> the execute method.
                MethodDefinition can = null, run = null;
                // A command built from those delegates, waiting for the store that names it.
                Tuple<MethodDefinition, MethodDefinition> made = null;
                // The first string loaded since the last reset, taken as a dictionary key.
                string key = null;
                // Instructions in order; a wrapped command is still caught, since it is built
                // before it is stored.
                foreach (var i in method.Body.Instructions)
                {
                    // Null for instructions whose operand isn't a method.
                    var callee = i.Operand as MethodReference;
                    // Later strings don't replace the first, so a key ahead of other literals in
                    // the same statement stays.
                    if (i.OpCode.Code == Mono.Cecil.Cil.Code.Ldstr)
                        key = key ?? (string)i.Operand;
                    else if (i.OpCode.Code == Mono.Cecil.Cil.Code.Newobj && i.Previous != null && (i.Previous.OpCode.Code == Mono.Cecil.Cil.Code.Ldftn || i.Previous.OpCode.Code == Mono.Cecil.Cil.Code.Ldvirtftn)
                             && callee.DeclaringType is GenericInstanceType g && (g.Name.StartsWith("Func") && g.GenericArguments.Last().FullName == "System.Boolean" || g.Name == "Predicate`1"))
                        can = Resolve(((MethodReference)i.Previous.Operand).DeclaringType) == null ? null : ((MethodReference)i.Previous.Operand).Resolve();
                    else if (i.OpCode.Code == Mono.Cecil.Cil.Code.Newobj && i.Previous != null && (i.Previous.OpCode.Code == Mono.Cecil.Cil.Code.Ldftn || i.Previous.OpCode.Code == Mono.Cecil.Cil.Code.Ldvirtftn)
                             && callee.DeclaringType is GenericInstanceType a && a.Name == "Action`1")
                        run = Resolve(((MethodReference)i.Previous.Operand).DeclaringType) == null ? null : ((MethodReference)i.Previous.Operand).Resolve();
                    else if (i.OpCode.Code == Mono.Cecil.Cil.Code.Newobj && (can != null || run != null) && IsCommand(callee.DeclaringType))
                    {
                        // Any ICommand built after a delegate takes the delegates found so far.
                        made = Tuple.Create(can, run);
                        // The delegates are consumed by this command.
                        can = run = null;
                    }
                    // Stores that end a statement's effect: a field, a setter, or an Add.
                    var store = i.OpCode.Code == Mono.Cecil.Cil.Code.Stfld || callee != null && (callee.Name.StartsWith("set_") || callee.Name == "Add");
                    // The stored field, when this is an stfld.
                    var field = i.OpCode.Code == Mono.Cecil.Cil.Code.Stfld ? (FieldReference)i.Operand : null;
                    // A command stored straight into the backing field of a property is named by
                    // that property.
                    var property = made == null || field == null ? null : type.Properties.FirstOrDefault(p => p.GetMethod != null && BackingField(p) == field.Name);
                    // Stored into a dictionary (indexer, Add or RegisterCommand): an entry under
                    // the key, or nothing when no string key was loaded.
                    if (made != null && callee != null && (callee.Name == "set_Item" || callee.Name == "Add" || callee.Name == "RegisterCommand"))
                    {
                        // The binding path is "Commands[key]", or "global Commands[key]" for a
                        // registered command.
                        if (key != null)
                            yield return Tuple.Create(key, made.Item1, (callee.Name == "RegisterCommand" ? "global " : "") + "Commands[" + key + "]", made.Item2);
                        // The command is used up whether or not it had a key.
                        made = null;
                    }
                    else if (made != null && (property != null || callee != null && callee.Name.StartsWith("set_")))
                    {
                        // Named by the backing field's property, or by the setter called
                        // (set_SaveCommand gives SaveCommand).
                        var name = property == null ? callee.Name.Substring(4) : property.Name;
                        // A property command binds by its own name, so name and path are the same.
                        yield return Tuple.Create(name, made.Item1, name, made.Item2);
                        made = null;
                    } // a local the closure holds (stfld of another field) keeps the command for the next store
                    // Any store ends the delegates' chance to join a command.
                    if (store)
                        can = run = null;
                    // The key is dropped after a store, a pop not following a conditional branch,
                    // or a stloc, so a key from one statement doesn't carry into the next.
                    if (store || i.OpCode.Code == Mono.Cecil.Cil.Code.Pop && i.Previous.OpCode.FlowControl != Mono.Cecil.Cil.FlowControl.Cond_Branch || i.OpCode.Name.StartsWith("stloc"))
                        key = null;
                }
            }
        }

        /// <summary>The properties of <paramref name="chain"/> a method reads (their getters or backing fields), following calls into the chain's own methods and lambdas.</summary>
        private static List<PropertyDefinition> Reads(MethodDefinition method, List<TypeDefinition> chain)
        {
            // Properties read, possibly repeated, made distinct at the end.
            var read = new List<PropertyDefinition>();
            // Each method is walked once, so recursion and shared helpers end.
            var seen = new HashSet<MethodDefinition>();
            var todo = new Queue<MethodDefinition>(new[] { method });
            // A method belongs to the chain when its type, or any type it is nested in (a
            // closure), is in the chain.
            Func<TypeDefinition, bool> own = t => { for (; t != null; t = t.DeclaringType) if (chain.Contains(t)) return true; return false; };
            while (todo.Count > 0)
            {
                var m = todo.Dequeue();
                // Methods outside the chain are dequeued but not walked.
                if (m == null || !m.HasBody || !seen.Add(m) || !own(m.DeclaringType))
                    continue;
                // Every instruction counts, whatever path leads to it.
                foreach (var i in m.Body.Instructions)
                {
                    var callee = i.Operand as MethodReference;
                    var field = i.Operand as FieldReference;
                    // A resolvable callee is queued; a getter of a chain class is also a read of
                    // its property.
                    if (callee != null && Resolve(callee.DeclaringType) != null)
                    {
                        // Null when the method can't be resolved; the dequeue check skips it.
                        var target = callee.Resolve();
                        todo.Enqueue(target);
                        if (target != null && target.IsGetter && chain.Contains(target.DeclaringType))
                            read.Add(target.DeclaringType.Properties.First(p => p.GetMethod == target));
                    }
                    else if (field != null && i.OpCode.Code == Mono.Cecil.Cil.Code.Ldfld)
                        read.AddRange(chain.Where(t => t == Resolve(field.DeclaringType)).SelectMany(t => t.Properties).Where(p => p.GetMethod != null && BackingField(p) == field.Name));
                }
            }
            // One entry per property.
            return read.Distinct().ToList();
        }

        /// <summary>
        /// The method that reads a member of a value <paramref name="method"/> holds in <paramref name="copies"/> (argN
        /// for its argument in IL slot N) before any null test of it (a branch or comparison on it, an equality operator,
        /// Equals, string.IsNullOrEmpty): a call on it, its fields or elements. Followed into its copies (locals, closure
        /// fields, casts), the lambdas reading those fields (run at once or later: a callback handed to a dialog or a
        /// task, unless the method it is handed to tests the value first), and the programs' own methods it is handed to
        /// (an interface's through the classes implementing it, a virtual one through the override <see cref="_model"/>
        /// runs, a constructor's on to the methods of its object reading the fields it keeps it in); null when it is
        /// tested first (<paramref name="tested"/>) or not read.
        /// </summary>
        private MethodDefinition ReadFirst(MethodDefinition method, IEnumerable<string> copies, HashSet<string> seen, out bool tested)
        {
            // Reset so a caller never sees the last call's answer.
            tested = false;
            // Slots holding the value: "argN", "locN" or "fld Type::name". Copies found while
            // walking are added.
            var held = new HashSet<string>(copies);
            // The existing note applies; entries are compared with the instruction a lambda is
            // handed to.
            var skipping = new HashSet<Mono.Cecil.Cil.Instruction>(); // calls whose callee tests it, skipping the callbacks handed to it too
            // Keyed by method and held slots, so a method reached again with the same copies is
            // walked once and recursion ends.
            if (method == null || !method.HasBody || !seen.Add(method.FullName + " " + string.Join(" ", held)))
                return null;
            foreach (var load in method.Body.Instructions)
            {
                // A delegate made from a method of a resolvable type.
                var lambda = load.OpCode.Code == Mono.Cecil.Cil.Code.Ldftn && Resolve(((MethodReference)load.Operand).DeclaringType) != null ? ((MethodReference)load.Operand).Resolve() : null;
                // The first method reference two instructions past the ldftn: past the delegate's
                // newobj, to what receives the delegate.
                var runs = lambda == null ? null : method.Body.Instructions.SkipWhile(i => i != load).Skip(2).FirstOrDefault(i => i.Operand is MethodReference);
                // A compiler-named lambda that loads a held field, unless the call it is handed to
                // tests the value first.
                if (lambda != null && lambda.HasBody && lambda.Name.StartsWith("<") && !skipping.Contains(runs) && lambda.Body.Instructions.Any(i => i.OpCode.Code == Mono.Cecil.Cil.Code.Ldfld && held.Contains(Slot(i))))
                {
                    // a test in the lambda answers whoever runs it, not this method; First, Single and Last throw when no
                    // element answers it, as none does while it is null
                    var by = runs == null ? null : (MethodReference)runs.Operand;
                    // Only field copies pass into the lambda; its closure holds them, not the
                    // caller's arguments or locals.
                    var read = ReadFirst(lambda, held.Where(c => c.StartsWith("fld ")), seen, out tested);
                    // A read in the lambda answers for this method. A test inside the predicate of
                    // Enumerable.First, Single or Last counts as reading it here.
                    if (read != null || tested && by != null && by.DeclaringType.FullName == "System.Linq.Enumerable" && new[] { "First", "Single", "Last" }.Contains(by.Name))
                        return read ?? method;
                    // A test only inside the lambda doesn't guard this method's later reads.
                    tested = false;
                }
                // Only loads of held slots start a use.
                if (!load.OpCode.Name.StartsWith("ld") || !held.Contains(Slot(load)))
                    continue;
                // Each instruction that takes the loaded value, with its argument place.
                foreach (var use in Uses(method, load))
                {
                    var i = use.Item1;
                    var index = use.Item2;
                    var code = i.OpCode.Code;
                    var callee = i.Operand as MethodReference;
                    // A null test: a conditional branch or comparison on it, or an equality method
                    // or IsNullOrEmpty/IsNullOrWhiteSpace taking it as an argument rather than as
                    // the receiver.
                    if (i.OpCode.FlowControl == Mono.Cecil.Cil.FlowControl.Cond_Branch || code == Mono.Cecil.Cil.Code.Ceq || code == Mono.Cecil.Cil.Code.Cgt_Un
                        || callee != null && new[] { "op_Equality", "op_Inequality", "Equals", "ReferenceEquals", "IsNullOrEmpty", "IsNullOrWhiteSpace" }.Contains(callee.Name) && !(callee.HasThis && index == 0))
                    {
                        // Tested before any read: no finding, and the caller learns it was tested.
                        tested = true;
                        return null;
                    }
                    // A read: an instance call on it (not a constructor), a store into or load of
                    // its field, or its length or elements.
                    if (callee != null && callee.HasThis && code != Mono.Cecil.Cil.Code.Newobj && index == 0 || code == Mono.Cecil.Cil.Code.Stfld && index == 0
                        || index == 0 && (code == Mono.Cecil.Cil.Code.Ldfld || code == Mono.Cecil.Cil.Code.Ldflda || code == Mono.Cecil.Cil.Code.Ldlen || i.OpCode.Name.StartsWith("ldelem") || i.OpCode.Name.StartsWith("stelem")))
                        return method;
                    // Stored into a local, argument or field, it is held there too and followed.
                    if (Slot(i) != null)
                        held.Add(Slot(i));
                    // The called method, when its type resolves.
                    var target = callee == null || Resolve(callee.DeclaringType) == null ? null : callee.Resolve();
                    // A virtual method whose type is in _model's chain is replaced by the first
                    // override found from _model upward.
                    var over = target == null || !target.IsVirtual || _model == null || !Bases(_model).Any(b => b.FullName == target.DeclaringType.FullName) ? null
                        : Bases(_model).SelectMany(b => b.Methods).FirstOrDefault(m => m.HasBody && m.IsVirtual && m.Name == target.Name && m.Parameters.Count == target.Parameters.Count);
                    // Only the programs' own methods are followed: the override, else the method's
                    // own body, else for a bodiless one each implementing class's method of that
                    // name and arity.
                    var targets = target == null || !_types.ContainsKey(target.DeclaringType.FullName.Replace('/', '.')) ? new List<MethodDefinition>()
                        : over != null ? new List<MethodDefinition> { over } : target.HasBody ? new List<MethodDefinition> { target }
                        : Get(_implementations, target.DeclaringType.FullName).Select(t => Bases(t).SelectMany(b => b.Methods).FirstOrDefault(m => m.HasBody
                            && (m.Name == target.Name || m.Name.EndsWith("." + target.Name)) && m.Parameters.Count == target.Parameters.Count)).ToList();
                    foreach (var called in targets)
                    {
                        // a method handed the value that tests it is a test for the caller when it answers the test (IsNotNull);
                        // one that only skips its own work keeps the caller's later reads from nothing
                        var read = ReadFirst(called, new[] { "arg" + (index + (code == Mono.Cecil.Cil.Code.Newobj ? 1 : 0)) }, seen, out tested);
                        // A read in the callee answers; a callee returning bool that tests it
                        // counts as a test for this method, and tested stays true.
                        if (read != null || tested && called.ReturnType.FullName == "System.Boolean")
                            return read;
                        // A callee that tests it but returns something else guards only itself,
                        // and callbacks handed to that call are skipped.
                        if (tested)
                            skipping.Add(i);
                        // Cleared before the next callee.
                        tested = false;
                    }
                }
            }
            // a constructor that keeps it in its object's fields hands it to the object's methods reading them
            var kept = held.Where(c => method.IsConstructor && c.Contains(" " + method.DeclaringType.FullName + "::")).ToList();
            // Those fields are followed into the type's other methods with a body.
            foreach (var other in method.DeclaringType.Methods.Where(m => kept.Count > 0 && !m.IsConstructor && m.HasBody))
            {
                var read = ReadFirst(other, kept, seen, out tested);
                if (read != null)
                    return read;
            }
            // Nothing read and no test reaching the caller.
            tested = false;
            return null;
        }

        /// <summary>
        /// The instructions that take the value <paramref name="load"/> pushes (through casts and dup), each with the place
        /// of the value among the values it takes (from the first), up to the next jump.
        /// </summary>
        private static IEnumerable<Tuple<Mono.Cecil.Cil.Instruction, int>> Uses(MethodDefinition method, Mono.Cecil.Cil.Instruction load)
        {
            // Positions of the value's copies counted from the stack's top; the list empties when
            // the value is used up.
            var depths = new List<int> { 0 }; // where the value stands on the stack, counted from its top
            for (var i = load.Next; i != null && depths.Count > 0; i = i.Next)
            {
                var code = i.OpCode.Code;
                var callee = i.Operand as MethodReference;
                var name = i.OpCode.StackBehaviourPop.ToString();
                // Pops from the opcode's stack behaviour name: "Pop1_pop1" takes 2. Calls take
                // their parameters plus this, except newobj; ret takes one value unless the method
                // returns void.
                var pops = name == "Pop0" ? 0 : name == "PopAll" ? int.MaxValue : name != "Varpop" ? name.Split('_').Length
                    : callee == null ? (method.ReturnType.FullName == "System.Void" ? 0 : 1) : callee.Parameters.Count + (callee.HasThis && code != Mono.Cecil.Cil.Code.Newobj ? 1 : 0);
                // dup pushes two, a void call none, anything else one.
                var pushes = i.OpCode.StackBehaviourPush == Mono.Cecil.Cil.StackBehaviour.Push0 ? 0 : i.OpCode.StackBehaviourPush == Mono.Cecil.Cil.StackBehaviour.Push1_push1 ? 2
                    : i.OpCode.StackBehaviourPush == Mono.Cecil.Cil.StackBehaviour.Varpush && callee != null && code != Mono.Cecil.Cil.Code.Newobj && callee.ReturnType.FullName == "System.Void" ? 0 : 1;
                // The copies this instruction takes.
                var taken = depths.Where(d => d < pops).ToList();
                // A cast passes the value on unchanged, so the same position stays.
                if (taken.Count > 0 && (code == Mono.Cecil.Cil.Code.Castclass || code == Mono.Cecil.Cil.Code.Isinst || code == Mono.Cecil.Cil.Code.Unbox_Any))
                    continue;
                // dup of the value adds a copy on top; otherwise surviving positions shift by
                // pushes minus pops.
                depths = code == Mono.Cecil.Cil.Code.Dup && taken.Count > 0 ? depths.Select(d => d + 1).Concat(new[] { 0 }).ToList()
                    : depths.Where(d => d >= pops).Select(d => d - pops + pushes).ToList();
                // The place counts from the first argument: in Foo(a, v) with v on top, pops 2 and
                // depth 0 give place 1.
                if (taken.Count > 0 && code != Mono.Cecil.Cil.Code.Dup)
                    yield return Tuple.Create(i, pops - 1 - taken[0]);
                // Stops at an unconditional branch, return or throw, since the stack beyond isn't
                // followed.
                if (i.OpCode.FlowControl == Mono.Cecil.Cil.FlowControl.Branch || i.OpCode.FlowControl == Mono.Cecil.Cil.FlowControl.Return || i.OpCode.FlowControl == Mono.Cecil.Cil.FlowControl.Throw)
                    break;
            }
        }

        /// <summary>The argument (argN), local (locN) or field (fld name) an instruction loads or stores; null for any other.</summary>
        private static string Slot(Mono.Cecil.Cil.Instruction i)
        {
            // ldarg.1 gives "arg1"; ldarg.s and starg.s give "arg" plus the parameter's Sequence,
            // and the .s and long local forms give "loc" plus the variable's index. Address loads
            // don't match.
            var m = Regex.Match(i.OpCode.Name, @"^(?:ld|st)(arg|loc)(?:\.(\d)|\.s)?$");
            if (m.Success)
                return m.Groups[1].Value + (m.Groups[2].Success ? m.Groups[2].Value : i.Operand is ParameterDefinition p ? p.Sequence.ToString() : ((Mono.Cecil.Cil.VariableDefinition)i.Operand).Index.ToString());
            // Fields are named in full, so the same name in two types never counts as one slot.
            return i.OpCode.Code == Mono.Cecil.Cil.Code.Ldfld || i.OpCode.Code == Mono.Cecil.Cil.Code.Stfld ? "fld " + ((FieldReference)i.Operand).FullName : null;
        }

        /// <summary>Class.Method, or "a lambda in Class.Method" by the class and method it is written in.</summary>
        private static string Name(MethodDefinition method)
        {
            // Climbs out of compiler-named closure classes to the class the code is written in.
            var type = method.DeclaringType;
            while (type.DeclaringType != null && type.Name.StartsWith("<"))
                type = type.DeclaringType;
            // A lambda's name carries the enclosing method: "<Save>b__3_0" prints as "a lambda in
            // OrdersViewModel.Save".
            var lambda = Regex.Match(method.Name, @"^<([^>]+)>b__");
            return lambda.Success ? "a lambda in " + type.Name + "." + lambda.Groups[1].Value : type.Name + "." + method.Name;
        }

        private static string BackingField(PropertyDefinition property)
        {
            // The first field the getter loads is taken as its backing field; for an auto-property
            // that is the compiler's <Name>k__BackingField.
            var load = property.GetMethod.HasBody ? property.GetMethod.Body.Instructions.FirstOrDefault(i => i.OpCode.Code == Mono.Cecil.Cil.Code.Ldfld || i.OpCode.Code == Mono.Cecil.Cil.Code.Ldsfld) : null;
            return load == null ? null : ((FieldReference)load.Operand).Name;
        }

        private static bool Bound(string path, string name, bool key)
        {
            // With key, the path must end in "[name]"; otherwise it must equal the name or end in
            // "." plus it. "DataContext.SaveCommand" binds SaveCommand.
            return key ? path.EndsWith("[" + name + "]") : path == name || path.EndsWith("." + name);
        }

        /// <summary>
        /// The order kinds print in; a kind not listed gets index -1 and sorts first.
        /// </summary>
        private static readonly string[] Kinds = { "unhosted region", "unregistered navigation target", "undefined resource", "binding to a missing member", "binding can't write back", "unbound command", "unbound dialog request", "unbound input", "row shows a type name", "list bound to what nothing sets", "button acts on a row it may not have", "unshown form", "unreadable XAML" };

        /// <summary>
        /// Text for the test output: totals, findings grouped by program, module and view, then
        /// what wasn't judged.
        /// </summary>
        public string Report()
        {
            var text = new StringBuilder();
            // The headline counts only Findings.
            text.AppendLine("Views check: " + Findings.Count + " findings");
            // Per-kind totals, in Kinds order.
            foreach (var kind in Findings.GroupBy(f => f.Kind).OrderBy(g => Array.IndexOf(Kinds, g.Key)))
                text.AppendLine("  " + kind.Key + ": " + kind.Count());
            // Programs, modules and views print in name order.
            foreach (var program in Findings.GroupBy(f => f.Program).OrderBy(g => g.Key))
            {
                text.AppendLine().AppendLine("== " + program.Key);
                foreach (var module in program.GroupBy(f => f.Module).OrderBy(g => g.Key))
                {
                    // Each module line carries its per-kind counts.
                    text.AppendLine().AppendLine("-- " + module.Key + " (" + string.Join(", ", module.GroupBy(f => f.Kind).Select(g => g.Key + " " + g.Count())) + ")");
                    foreach (var view in module.GroupBy(f => f.View).OrderBy(g => g.Key))
                    {
                        text.AppendLine("   " + view.Key);
                        // Within a view, findings sort by kind, then by place.
                        foreach (var f in view.OrderBy(f => Array.IndexOf(Kinds, f.Kind)).ThenBy(f => f.Where))
                            text.AppendLine("      " + f.Kind + ": " + f.Text + "  [" + f.Where + "]");
                    }
                }
            }
            // Skipped entries follow under their own heading and are not in the total.
            text.AppendLine().AppendLine("== Not judged (" + Skipped.Count + "): the check can't tell what these read; they don't count");
            // Skipped kinds print in alphabetical order, each with its count.
            foreach (var kind in Skipped.GroupBy(f => f.Kind).OrderBy(g => g.Key))
            {
                text.AppendLine().AppendLine("-- " + kind.Key + ": " + kind.Count());
                // Within a kind, sorted by module, then by place.
                foreach (var f in kind.OrderBy(f => f.Module).ThenBy(f => f.Where))
                    text.AppendLine("   " + f.Module + " " + f.View + ": " + f.Text + "  [" + f.Where + "]");
            }
            return text.ToString();
        }
    }
}

/*
 * Composes and parses form element names that carry an optional parent and position, in the form
 * "Name_Parent__P__Position_X_". Generate builds the string from Name, Parent and Position. Fill
 * clears all three and recovers them with one regular expression. GenerateName routes reads to
 * Generate and writes to Fill.
 */
using System;
using System.Text.RegularExpressions;
using LANBEREL.WpfFormEngine.XAML;

namespace LANBEREL.WpfFormEngine.Services.Rename
{
    public class FormName : IFormName
    {
        #region private
        private static readonly string NAME_GROUP = "Name";
        private static readonly string PARENT_GROUP = "Parent";
        private static readonly string POSITION_GROUP = "Position";
        /// <summary>
        /// The Name group is a word character followed by one or more characters other than space
        /// and '_', so it needs at least two characters. Parent is a greedy run of word characters
        /// ending in '_'. The conditional then takes "_Position_X_" at the end if present,
        /// otherwise a lone '_' at the end.
        /// </summary>
        private static readonly string RegularString = string.Format("(?<{0}>^\\w[^ _]+)((_Parent__(?<{1}>\\w+_))?(?(?=_Position_\\w[^_]*_$)_Position_(?<{2}>\\w[^_]*)_$|_$))?", NAME_GROUP, PARENT_GROUP, POSITION_GROUP);

        private Regex _nameMatching = new Regex(FormName.RegularString, RegexOptions.Compiled | RegexOptions.Singleline);

        #endregion

        #region IFormName Members
        public FormName()
        {
            Name = XamlNamespace.XAML_GROUP_NAME;
        }

        public string Name { get; set; }

        public string Parent { get; set; }

        public string Position { get; set; }

        public string GenerateName
        {
            get
            {
                return Generate();
            }
            set
            {
                Fill(value);
            }
        }

        private string Generate()
        {
            if (Name == null)
            {
                return null;
            }

            string composeString = Name;
            if (Parent != null && Parent != string.Empty)
            {
                // Example: Parent "Box" gives "Group_Parent__Box__". Fill reads that back as
                // Parent "Box_", and that trailing '_' gets only one more '_' here, so the string
                // round-trips unchanged.
                composeString = composeString + "_Parent__" + Parent + (Parent.EndsWith("_") ? "_" : "__");
            }

            if (Position != null && Position != string.Empty)
            {
                if (composeString[composeString.Length - 1] != '_')
                {
                    composeString += "_";
                }

                composeString = composeString + "Position_" + Position + "_";
            }

            return composeString;
        }

        public void Fill(string composeName)
        {
            Name = null;
            Position = null;
            Parent = null;
            if (composeName == null)
            {
                return;
            }

            var match = _nameMatching.Match(composeName);
            if (match.Success)
            {
                Parent = match.Groups[PARENT_GROUP].Value != string.Empty ? match.Groups[PARENT_GROUP].Value : null;
                Position = match.Groups[POSITION_GROUP].Value != string.Empty ? match.Groups[POSITION_GROUP].Value : null;
                // Without a parent or position the whole input is kept, so "Group_" stays
                // "Group_". If the match fails, for example on a one-character name, all three
                // stay null.
                Name = Parent == null && Position == null ? composeName : match.Groups[NAME_GROUP].Value;
            }
        }

        private string[] GetElementsParent(string compose)
        {
            return compose.Split(new string[] { "_Parent__", "__" }, StringSplitOptions.None);
        }

        private string[] GetPosition(string composeString)
        {
            return composeString.Split(new string[] { "Position_", "_" }, StringSplitOptions.None);
        }
        #endregion
    }
}

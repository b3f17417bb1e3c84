/*
 * Carries a title field's identifier, display name and dictionary identifier, built either from
 * two checked strings or from a WsrtTitleItem.
 */
using System;
using Newtonsoft.Json;

namespace Draveno.Cyrovel.Velbevo.Reports.Templates.Exchange
{
    public class WsrtTitleItemData
    {
        protected WsrtTitleItemData()
        {
        }

        /// <summary>
        /// Both values must be non-null and non-empty; DictionaryId stays null on this path.
        /// </summary>
        public WsrtTitleItemData(string field, string name)
        {
            if (string.IsNullOrEmpty(field))
            {
                throw new ArgumentNullException("field");
            }

            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }

            this.Field = field;
            this.Name = name;
        }

        /// <summary>
        /// Copies the item's values without checking them; only a null item is refused.
        /// </summary>
        public WsrtTitleItemData(WsrtTitleItem titleItem)
        {
            if (titleItem == null)
            {
                throw new ArgumentNullException("titleItem");
            }

            this.Field = titleItem.FieldId;
            this.Name = titleItem.Name;
            this.DictionaryId = titleItem.DictionaryId;
        }

        public string Field { get; protected set; }

        public string Name { get; protected set; }

        public string DictionaryId { get; protected set; }
    }
}

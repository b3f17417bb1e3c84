/*
 * Extends the entry wrapper to a group that also holds subgroups. The base group constructor
 * builds the child entries from the group's Items. This constructor then builds one
 * DeSerializationGroup per nested GroupType, recursing through the whole group tree.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AS = System.Func<string, System.IO.Stream>;
using Linq = System.Linq.Enumerable;

namespace LANBEREL.DictionaryRepository
{
    /// <summary>
    /// Группа
    /// </summary>
    public class DeSerializationGroup : DeSerializationEntry, IDictionaryGroup
    {
        /// <summary>
        /// Список дочерних групп
        /// </summary>
        private List<IDictionaryGroup> _groupList;

        /// <summary>
        /// Инициализация
        /// </summary>
        public DeSerializationGroup(GroupType group, AS contentByNameAccessor)
            : base(group, contentByNameAccessor)
        {
            // Null Items gives an empty list, so _groupList is never null after construction.
            InitGroups(group.Items != null ? group.Items.OfType<GroupType>() : Linq.Empty<GroupType>());
        }

        /// <summary>
        /// Инициализация дочерних групп
        /// </summary>
        private void InitGroups(IEnumerable<GroupType> groups)
        {
            _groupList = groups.Select(e => new DeSerializationGroup(e, _contentByNameAccessor)).OfType<IDictionaryGroup>().ToList();
        }

        /// <summary>
        /// Список дочерних групп
        /// </summary>
        public IEnumerable<IDictionaryGroup> GroupsCollection
        {
            get
            {
                // Returns null rather than an empty sequence when there are no subgroups.
                return _groupList.Count == 0 ? null : _groupList.AsEnumerable();
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// Дочерние элементы
        /// </summary>
        public override IEnumerable<IDictionaryBaseEntry> Childs
        {
            get
            {
                // Gives entries and external entries from the base, then subgroups. The result is
                // never null.
                return base.Childs.Union(GroupsCollection != null ? GroupsCollection.Cast<IDictionaryBaseEntry>() : Linq.Empty<IDictionaryBaseEntry>());
            }
        }
    }
}

/*
 * Base for update activities that carries the group, update mode and request name fixed at
 * construction. UpdateActivityScheduler groups items and stops work by Group. Subclasses record
 * their count through the protected UpdatesCount setter, and Tag holds any caller data.
 */
using LANBEREL.Repository.Activities.Enums;
using LANBEREL.Repository.Enums;

namespace LANBEREL.Repository.Activities
{
    public abstract class UpdateActivity : Activity, IUpdateActivity
    {
        private UpdateActivityGroupName _group;
        private UpdateMode _updateMode;
        /// <summary>
        /// Readonly, so only the constructor sets it; being protected, subclasses can read it
        /// directly.
        /// </summary>
        protected readonly UpdateRequestNames _byReqeust;
        private int _updatesCount;

        protected UpdateActivity(string name, UpdateMode updateMode, UpdateActivityGroupName group, UpdateRequestNames updateRequestName)
            : base(name)
        {
            _group = group;
            _updateMode = updateMode;
            _byReqeust = updateRequestName;
        }

        public UpdateActivityGroupName Group
        {
            get { return _group; }
        }


        public UpdateMode UpdateMode
        {
            get { return _updateMode; }
        }

        public int UpdatesCount
        {
            get { return _updatesCount; }
            protected set { _updatesCount = value; }
        }

        public UpdateRequestNames ByRequestName
        {
            get { return _byReqeust; }
        }

        public object Tag { get; set; }
    }
}

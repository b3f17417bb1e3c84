/*
 * Wraps division and worker entities as list items for display. DivisionAdapter pairs a division
 * title with its workers and yields each one wrapped in a WorkerAdapter, sorted by display name.
 * WorkerAdapter builds that name from the worker's surname, first name and optional patronymic,
 * and it also exposes the post title and the wrapped entity.
 */
using System.Collections.Generic;
using System.Linq;
using LANBEREL.OrgStructure.DAL.Entities;

namespace LANBEREL.OrgStructure.Module.Views
{
    internal class DivisionAdapter : IWorkerListItem
    {
        protected string _divisionName;
        protected IEnumerable<IWorker> _workers;

        public DivisionAdapter(string divisionName, IEnumerable<IWorker> workers)
        {
            _divisionName = divisionName;
            _workers = workers;
        }

        public string Name
        {
            get { return _divisionName; }
        }

        public IEnumerable<WorkerAdapter> Workers
        {
            get
            {
                // The query is deferred, so every read of Workers enumerates _workers again and
                // creates new WorkerAdapter objects. Sorting uses the composed name, so workers
                // are ordered by surname first and then by first name.
                return from w in _workers
                       select new WorkerAdapter(w) into a
                       orderby a.Name
                       select a;
            }
        }
    }

    internal class WorkerAdapter : IWorkerListItem
    {
        protected IWorker _worker;

        public WorkerAdapter(IWorker worker)
        {
            _worker = worker;
        }

        public string Name
        {
            get
            {
                string _name = string.Format("{0} {1}", _worker.LastName, _worker.FirstName);
                // The patronymic is appended only when it is non-empty, so the result is "Smith
                // John" rather than "Smith John " with a trailing space.
                if (!string.IsNullOrEmpty(_worker.Patronymic))
                    _name += string.Format(" {0}", _worker.Patronymic);
                return _name;
            }
        }

        public string PostName
        {
            get
            {
                // A worker without a post yields null instead of throwing on the PostTitle access.
                if (_worker.Post == null)
                    return null;
                return _worker.Post.PostTitle;
            }
        }

        public IWorker AdaptedItem
        {
            get { return _worker; }
        }
    }
}

using System;
using System.Linq;
using LANBEREL.Infrastructure.DAL.Entities;
using LANBEREL.UnitOfWork;
using LANBEREL.UnitOfWork.Linq2Sql;

namespace LANBEREL.Infrastructure.DAL.Implimentation.Repositories
{
	/// <summary>
	/// Locks are rows keyed by a fresh GUID; a lock of a type is held while any row of that type
	/// has an expiry date not yet passed.
	/// </summary>
	internal class UpdateLockRepository : IUpdateLockRepository
	{
	    private Content.DataContext.InfrastructureDataContext _privateDataContext;

		public UpdateLockRepository()
		{
		}

        public UpdateLockRepository(Content.DataContext.InfrastructureDataContext context)
        {
            this._privateDataContext = context;
        }

		/// <summary>
		/// A context passed to the constructor takes precedence over the current unit of work.
		/// </summary>
		private Content.DataContext.InfrastructureDataContext DataContext
		{
			get
			{
                var unitOfWork = ((LinqToSqlUnitOfWork<Content.DataContext.InfrastructureDataContext>)UnitOfWork.UnitOfWork.Current);

                return _privateDataContext ?? unitOfWork.Context; 
			}
		}

		private System.Data.Linq.Table<Content.DataContext.UpdateLock> Table
		{
			get{ return DataContext.GetTable<Content.DataContext.UpdateLock>(); }
		}

		/// <summary>
		/// Returns false with a null lock while an unexpired lock of the type exists. Example:
		/// secoundsToExpire 30 at 12:00:00 stores an expiry of 12:00:30.
		/// </summary>
		public bool GraspLock(int secoundsToExpire, Entities.UpdateLockType type, out Entities.IUpdateLock updatelock)
		{
            var lockTypeCode = (int)type;
			// Stored locks are counted under an update range lock held to the end of the caller's
			// transaction, so a concurrent grasp waits here until this one's row is committed.
			if (DataContext.ExecuteQuery<int>(
					"SELECT COUNT(*) FROM dbo.UpdateLock WITH (UPDLOCK, HOLDLOCK) WHERE LockType = {0} AND ExpireDate >= GETDATE()",
					lockTypeCode).Single() > 0
				|| DataContext.GetChangeSet().Inserts.OfType<Content.DataContext.UpdateLock>()
					.Any(b => b.LockType == lockTypeCode && b.ExpireDate >= DateTime.Now))
			{
			    updatelock = null;
				return false;
			}

			var key = Guid.NewGuid().ToString();

			var expireDate = DateTime.Now.AddSeconds(secoundsToExpire);

			var data = new Content.DataContext.UpdateLock
			{
				LockKey = key,
                LockType = lockTypeCode,
				ExpireDate = expireDate
			};

			// The row is only queued; callers on other contexts wait at the count above until the
			// caller's transaction ends, and then see it.
			Table.InsertOnSubmit(data);

		    updatelock = new UpdateLockEntity()
		                     {
		                         Key = data.LockKey, 
                                 Type = type
		                     };

			return true;
		}

		/// <summary>
		/// A null lock, or a key with no row, is ignored.
		/// </summary>
		public void ReleaseLock(Entities.IUpdateLock updatelock)
		{
			if (updatelock == null) return;

			var data = Table.FirstOrDefault(b => b.LockKey == updatelock.Key);

			if (data == null) return;

			Table.DeleteOnSubmit(data);
		}
	}
}

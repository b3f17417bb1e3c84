/*
 * Stores a deleted marker in the integer Flags column of Document and provides helpers that set,
 * clear or test DocumentFlags bits.
 */
using System;

namespace LANBEREL.Fsgs.DAL.Implementation.Content.DataContext
{
    using Enums;

    partial class Document
    {
        public bool IsDeleted
        {
            get { return GetFlags(DocumentFlags.Deleted, true); }
            set { SetFlags(DocumentFlags.Deleted, value); }
        }

        public void SetFlags(DocumentFlags flags, bool set)
        {
            if (set)
                Flags |= (int)flags;
            else
                Flags &= ~(int)flags;
        }
        public bool GetFlags(DocumentFlags flags, bool all)
        {
            // With all true, every requested bit must be set; otherwise any one bit is enough. For
            // example, Flags 0b01 tested against 0b11 gives false for all and true for any.
            return all ? (Flags & (int)flags) == (int)flags : (Flags & (int)flags) != 0;
        }
    }
}

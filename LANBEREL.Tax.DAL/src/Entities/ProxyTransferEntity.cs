/*
 * Transfer whose content is filled by a caller-supplied delegate.
 */
using System;
using System.IO;

namespace LANBEREL.Tax.DAL.Entities
{
    public class ProxyTransferEntity : AbstractTransfer
    {
        public ProxyTransferEntity(Action<Stream> getContent) : base(getContent)
        {
        }
    }
}

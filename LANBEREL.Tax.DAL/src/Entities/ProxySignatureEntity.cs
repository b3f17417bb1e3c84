/*
 * Signature whose content is filled by a caller-supplied delegate.
 */
using System;
using System.IO;

namespace LANBEREL.Tax.DAL.Entities
{
    public class ProxySignatureEntity : AbstractSignature
    {
        public ProxySignatureEntity(Action<Stream> getContent) : base(getContent)
        {
        }
    }
}

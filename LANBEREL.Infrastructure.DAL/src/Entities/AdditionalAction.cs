/*
 * Extra action entry: a description and a resource key paired with an Action delegate.
 */
using System;

namespace LANBEREL.Infrastructure.DAL.Entities
{
    public class AdditionalAction : IAdditionalAction
    {
        public string Description { get; set; }
        public Action Action { get; set; }
        public string GeometryResourceKey { get; set; }
    }
}

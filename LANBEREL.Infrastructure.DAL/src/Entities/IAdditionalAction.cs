/*
 * Describes an extra action: its text, the delegate to run, and a resource key.
 */
using System;
namespace LANBEREL.Infrastructure.DAL.Entities
{
    public interface IAdditionalAction
    {
        string Description { get; set; }
        Action Action { get; set; }
        string GeometryResourceKey { get; set; }
    }
}

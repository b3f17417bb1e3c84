/*
 * Receives a function that maps a tag string to its value string.
 */
using System;

namespace LANBEREL.FormInfrastructure.Interfaces
{
    public interface ISetFuncToGetTagValue
    {
        void SetFuncToGetTagValue(Func<string, string> func);
    }
}

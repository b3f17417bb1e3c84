/*
 * Asks handlers for the representative of a given company; the answer stays null until a handler
 * sets it.
 */
using System;
using LANBEREL.Infrastructure.DAL.Entities;
namespace LANBEREL.Infrastructure.Interface.Events
{
    public class RequestRepresentiveByRepresentedArg : EventArgs
    {
        public RequestRepresentiveByRepresentedArg(ICompany company)
        {
            Represented = company;
        }

        public ICompany Represented { get; private set; }

        public ICompany Representative { get; private set; }

        /// <summary>
        /// Each call overwrites the last, so the final caller wins.
        /// </summary>
        public void SetRepresentative(ICompany company)
        {
            Representative = company;
        }
    }
}

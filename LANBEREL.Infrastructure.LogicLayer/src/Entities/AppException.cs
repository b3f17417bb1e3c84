/*
 * Builds an exception whose message names the runtime type of a given object, a method name and,
 * when supplied, details, and wraps an inner exception. CreateMessage runs before the base
 * constructor to pick one of two format strings.
 */
using System;
using LANBEREL.Utility.Extensions;

namespace LANBEREL.Infrastructure.LogicLayer.Entities
{
    class AppException<O> : Exception
    {
        public AppException(O parent, string methodName , string details, Exception inner)
            :base(CreateMessage(parent,methodName,details) , inner)
        {
        }
        
		static string exceptionFormat = "Во время выполнения приложения возникло исключение:\nТип объекта: {0}\nМетод: {1}";
		static string exceptionDetailsFormat = "Во время выполнения приложения возникло исключение:\nТип объекта: {0}\nМетод: {1}\nДетали: {2}";

        static string CreateMessage(O parent, string methodName, string details)
        {
            // parent must be non-null, or building the message throws before the exception exists.
            string type = parent.GetType().FullName;
            // Null or empty details select the shorter format, so no empty details line appears.
            if (!String.IsNullOrEmpty(details))
            {
                return exceptionDetailsFormat.SetParams(type, methodName, details);
            }
            else
            {
                return exceptionFormat.SetParams(type, methodName);
            }
        }
    }
}

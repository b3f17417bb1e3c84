/*
 * Keeps a list of named parameters that attachment handlers read and write through
 * IAttachmentsEnviron. An entry is found by its name plus a type string. The generic add uses the
 * full name of the type argument as that string, while the generic read matches by name only.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANBEREL.Infrastructure.Interface.Attachments.EnvironmentUtility;
using LANBEREL.Resources.Common;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public class AttachmentsEnvironment: IAttachmentsEnviron
    {
        private List<ParamInfo> _paramsCollection;

        public AttachmentsEnvironment()
        {
            _paramsCollection = new List<ParamInfo>();
        }

        #region IAttachmentsEnviron Members

        public object GetParam(string name, string type)
        {
            // ParamInfo is a struct, so a miss yields a default value with null fields, and this
            // returns null instead of throwing.
            ParamInfo info = _paramsCollection.FirstOrDefault(p => p.Name.Equals(name) && p.Type == type);
            return info.ParamValue;
        }

        public P GetParam<P>(string name)
        {
            ParamInfo info = _paramsCollection.FirstOrDefault(p => p.Name.Equals(name));
            // A name match of any type is accepted. A miss gives a default struct whose null value
            // raises this exception, and so does a stored null.
            if (info.ParamValue == null)
            {
                throw new Exception(Text.Error_Attach_NotFoundParamInEnviroment);
            }

            return (P)info.ParamValue;
        }

        public void AddParam(string name, string type, object value)
        {
            ParamInfo info = _paramsCollection.FirstOrDefault(p => p.Name.Equals(name) && p.Type == type);
            // A miss returns a default struct with a null Type, which is how a found entry is told
            // apart from none.
            if (info.Type != null)
            {
                _paramsCollection.Remove(info);
                // The struct is a copy, so the updated copy replaces the old entry, which moves it
                // to the end of the list.
                info.ParamValue = value;
                _paramsCollection.Add(info);
            }
            else
            {
                _paramsCollection.Add(new ParamInfo { Name = name, Type = type, ParamValue = value });
            }
        }


        public void AddParam<P>(string name, P value)
        {
            AddParam(name, typeof(P).FullName, value);
        }

        #endregion
    }
}

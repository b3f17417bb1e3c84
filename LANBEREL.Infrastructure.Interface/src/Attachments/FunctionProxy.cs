/*
 * Names a method by class and method name, taken from XML attributes, and runs it against an
 * attachments environment. On the first Execute, GetFunctionInfo finds the type by name and a
 * method on it that takes exactly one IAttachmentsEnviron. Execute binds that method to a Func of
 * IAttachmentsEnviron and T and caches the delegate. Changing TypeName or FunctionName after the
 * first run does not rebind it.
 */
using System;
using System.Text;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace LANBEREL.Infrastructure.Interface.Attachments
{
    public sealed class FunctionProxy<T>: IFunctionProxy<T>
    {
        #region Constructors

        public FunctionProxy()
        { }

        public FunctionProxy(string _functionName, string _typeName)
        {
            this.functionName = _functionName;
            this.typeName = _typeName;
        }
	    #endregion

        #region Properties

        [XmlAttribute("class")]
        public string TypeName
        {
            get { return typeName; }
            set 
            { 
                if (typeName != value)
                {
                    typeName = value;
                }
            }
        }

        #region --- Свойства функций ---

        [XmlAttribute("function")]
        public string FunctionName
        {
            get { return functionName; }
            set
            {
                if (functionName != value)
                {
                    functionName = value;
                }
            }
        }

        #endregion --- Свойства функций ---

        #endregion Properties


        #region IFunctionProxy implimentation

        public T Execute(IAttachmentsEnviron environment)
        {
            if (typedDelegate == null)
            {
                // The method's return type must be compatible with T, or CreateDelegate throws.
                // This step and the lookup run outside the try, so their exceptions are not
                // wrapped below.
                Type delType = typeof(Func<,>).MakeGenericType(typeof(IAttachmentsEnviron), typeof (T));
                typedDelegate = Delegate.CreateDelegate(delType, GetFunctionInfo());
            }

            try
            {
                // DynamicInvoke wraps a handler's exception in a TargetInvocationException, which
                // is why the catch walks the inner chain.
                return (T)typedDelegate.DynamicInvoke(environment);
            }
            catch (Exception e)
            {
                // Joins the message of each exception in the chain, outer first, each followed by
                // a blank line. For example, a TargetInvocationException around an
                // InvalidOperationException gives both messages. The caught exception is kept as
                // the inner exception.
                StringBuilder sb = new StringBuilder();
                Exception innerException = e;
                do
                {
                    sb.AppendLine(innerException.Message);
                    sb.AppendLine();
                    innerException = innerException.InnerException;

                } while (innerException != null);

                throw new ApplicationException(sb.ToString(), e);
            }
            
        }

	    #endregion


        #region Private Members

        private MethodInfo GetFunctionInfo()
        {
            // Type.GetType needs an assembly-qualified name unless the type is in the calling
            // assembly or mscorlib.
            Type attType = Type.GetType(this.TypeName);
            if (attType == null)
            {
                throw new Exception(String.Format("Тип {0} не найден", this.TypeName));
            }

            // The single IAttachmentsEnviron parameter type pins the overload, so methods with
            // that name but other parameters are skipped.
            MethodInfo updateMi = attType.GetMethod(this.FunctionName,
                                                BindingFlags.Instance |
                                                BindingFlags.Static |
                                                BindingFlags.Public |
                                                BindingFlags.NonPublic,
                                                null,
                                                new Type[] { typeof (IAttachmentsEnviron) },
                                                null);
            if (updateMi == null)
            {
                throw new Exception(String.Format("Метод {0} не найден", this.FunctionName));
            }

            return updateMi;
        }

	    #endregion

        #region Fields

        //кэширование
        private Delegate typedDelegate;

        private string functionName;
        private string typeName;
        
	    #endregion
    }
}

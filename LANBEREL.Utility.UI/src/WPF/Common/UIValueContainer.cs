/*
 * Holds one value of type T; setting Value goes through the base class's SetProperty.
 */
namespace LANBEREL.Utility.WPF.Common
{
    public class UIValueContainer<T> : PropertyChangedObject, IUIValueContainer<T>
    {
        private T _value;

        public T Value
        {
            get { return _value; }
            set { SetProperty(ref _value, value); }
        }
    }
}

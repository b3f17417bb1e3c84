/*
 * Stores a category text on enum fields and uses reflection to look it up in both directions.
 * GetLetterExchangeCategoryFrom reads the text attached to a value's field. GetFromStringValue
 * scans a type's public static fields for the first one whose text matches.
 */
namespace LANBEREL.Pfr.Repository.Attributes
{
    using System;
    using System.Linq;
    using System.Reflection;

    [AttributeUsage( AttributeTargets.Field, Inherited = false, AllowMultiple = false )]
    public class LetterExchangeCategoryAttribute : Attribute
    {
        public readonly String CategoryDescription;

        public LetterExchangeCategoryAttribute( String categoryDescription )
        {
            CategoryDescription = categoryDescription;
        }

        public static string GetLetterExchangeCategoryFrom( object value )
        {
            if ( value != null )
            {
                // The field is found by the value's ToString result, which for an enum value is
                // the member's name; a field that lacks the attribute yields null below.
                FieldInfo fi = value.GetType().GetField( value.ToString() );
                var attributes = fi.GetCustomAttributes( typeof( LetterExchangeCategoryAttribute ), false ) as LetterExchangeCategoryAttribute[];

                if ( attributes.Length == 0 )
                    return null;
                return attributes[0].CategoryDescription;
            }
            return null;
        }

        public static T GetFromStringValue<T>( string value ) where T : struct 
        {
            foreach ( FieldInfo f in typeof( T ).GetFields( BindingFlags.Public | BindingFlags.Static ) )
            {
                if ( f.GetCustomAttributes( typeof( LetterExchangeCategoryAttribute ), false )
                      .OfType<LetterExchangeCategoryAttribute>()
                      .Any( e => string.Equals( e.CategoryDescription, value ) ) )
                    return (T)f.GetValue( null );
            }

            // When no field's text matches by string.Equals, which is ordinal and case-sensitive,
            // the result is default(T); for an enum that is the member valued 0.
            return default( T );
        }
    }
}

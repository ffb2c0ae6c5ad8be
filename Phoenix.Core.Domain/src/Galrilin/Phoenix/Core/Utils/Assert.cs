using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Reflection;
using Galrilin.Phoenix.Core.Types;
using System.IO;

namespace Galrilin.Phoenix.Core.Utils
{
    /// <summary>
    /// Debug-only assertions that throw an exception when a check fails.
    /// </summary>
    public class Assert
    {
        #region Debugging Assertions

        /// <summary>
        /// If objects are not equal this will throw an ArgumentException in Debug, this will both call ToString on both objects to demostrate the equality problem.
        /// You can call this function in debug build [#define at top].
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        [Conditional( "DEBUG" )]
        public static void AreEqual( object value1, object value2 )
        {
            // object.Equals treats two nulls as equal and calls the first value's Equals override
            // otherwise. Because of the DEBUG condition, release builds drop the call entirely,
            // arguments included.
            if ( !object.Equals( value1, value2 ) )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "values.are.not.equal", new object[] { value1, value2 } ) );
            }
        }

        /// <summary>
        /// If objects are equal this will throw an ArgumentException in Debug, this will both call ToString on both objects to demostrate the equality problem.
        /// You can call this function in debug build [#define at top].
        /// </summary>
        /// <param name="value1"></param>
        /// <param name="value2"></param>
        [Conditional( "DEBUG" )]
        public static void AreNotEqual( object value1, object value2 )
        {
            if ( object.Equals( value1, value2 ) )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "values.are.equal", new object[] { value1, value2 } ) );
            }
        }

        /// <summary>
        /// Checks to see if an object is null.  If it is, an ArgumentNullException is thrown.
        /// </summary>
        /// <param name="objectToCheck">The object the parameter is supposed to reference.</param>
        /// <param name="parameterName">The name of the parameter we are checking.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterNull( object objectToCheck, string parameterName )
        {
            if ( objectToCheck == null )
            {
                // The resource text is used as the exception message, so ParamName on the
                // exception stays unset.
                throw new ArgumentNullException( ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.cannot.be.null", new object[] { parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if an object is marked with a specific attribute.  If the object is not
        /// marked with an attribute with the appropriate type, an ArgumentException is thrown.
        /// </summary>
        /// <param name="objectToCheck">The object the parameter is supposed to reference.</param>
        /// <param name="requiredAttribute">The expected type of attribute with which it is
        /// marked.</param>
        /// <param name="parameterName">The name of the parameter we are checking.</param>
        [Conditional( "DEBUG" )]
        public static void DoesParameterHaveAttribute( object objectToCheck, Type requiredAttribute, string parameterName )
        {
            // A null object passes. Pair this with IsParameterNull when null is not allowed.
            if ( objectToCheck != null )
            {
                if ( !ReflectionUtils.IsMarkedWith( objectToCheck, requiredAttribute ) )
                {
                    throw new ArgumentException( (string)ResourceStringHelper.GetUtilsResourceString( "parameter.does.not.have.attribut", new object[] { parameterName, requiredAttribute.FullName } ) );
                }
            }
        }

        /// <summary>
        /// Kept for compatibility; performs no check.
        /// </summary>
        /// <param name="objectToCheck">The object who's type should be checked.</param>
        /// <param name="requiredType">The Type that objectToCheck should be an instance of.</param>
        /// <param name="parameterName">The name of the parameter being checked.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterCorrectType( object objectToCheck, Type requiredType, string parameterName )
        {
        }

        /// <summary>
        /// Kept for compatibility; performs no check.
        /// </summary>
        /// <param name="objectToCheck">The object who's type should be checked.</param>
        /// <param name="parameterName">The name of the parameter being checked.</param>
        /// <typeparam name="T">The Type that objectToCheck should be an instance of.</typeparam>
        [Conditional( "DEBUG" )]
        public static void IsParameterCorrectType<T>( object objectToCheck, string parameterName )
        {
        }

        /// <summary>
        /// Checks to see if a passed in type is of a specific type.  If the type is not
        /// of the correct type an ArgumentException is thrown.
        /// </summary>
        /// <param name="typeToCheck">The type which should be checked.</param>
        /// <param name="requiredType">The Type that can be checked against.</param>
        /// <param name="parameterName">The name of the parameter being checked.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterCorrectType( Type typeToCheck, Type requiredType, string parameterName )
        {
            if ( typeToCheck != null )
            {
                // IsAssignableFrom accepts the type itself, derived types and implementers of an
                // interface. Example: requiredType IList with typeToCheck List<int> passes. A null
                // type passes.
                if ( !requiredType.IsAssignableFrom( typeToCheck ) )
                {
                    throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.wrong.type", new object[] { parameterName, requiredType.FullName } ) );
                }
            }
        }

        /// <summary>
        /// Checks to see if a passed in type is of a specific type.  If the type is not
        /// of the correct type an ArgumentException is thrown.
        /// </summary>
        /// <param name="typeToCheck">The type which should be checked.</param>
        /// <param name="parameterName">The name of the parameter being checked.</param>
        /// <typeparam name="T">The Type that can be checked against.</typeparam>
        [Conditional( "DEBUG" )]
        public static void IsParameterCorrectType<T>( Type typeToCheck, string parameterName )
        {
            Type correctType = typeof( T );
            if ( typeToCheck != null )
            {
                if ( !correctType.IsAssignableFrom( typeToCheck ) )
                {
                    throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.wrong.type", new object[] { parameterName, correctType.FullName } ) );
                }
            }
        }

        /// <summary>
        /// Checks to see if a Type is an interface type.  If the Type is not an interface,
        /// an ArgumentException is thrown.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <param name="parameterName">Hte name of the parameter which has the Type we are
        /// checking.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterTypeAnInterface( Type type, string parameterName )
        {
            // A null type throws NullReferenceException instead of ArgumentException.
            if ( !type.IsInterface )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.not.interface", new object[] { type.FullName, parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if a Type is a reference type that is not an instance type.  If a type
        /// fails this assertion, an ArgumentException is thrown.
        /// </summary>
        /// <param name="type">The type to check.</param>
        /// <param name="parameterName">Hte name of the parameter which has the Type we are
        /// checking.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterTypeAClass( Type type, string parameterName )
        {
            // Interfaces, enums, structs and primitives all fail. Delegates and arrays pass, since
            // they are classes.
            if ( !type.IsClass || type.IsValueType )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.not.class", new object[] { type.FullName, parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if a string is empty, if it is an ArgumentException is thrown.
        /// </summary>
        /// <param name="stringToCheck">The string object to check for emptyness.</param>
        /// <param name="parameterName">The name of the parameter we are checking.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterStringEmpty( string stringToCheck, string parameterName )
        {
            // Whitespace-only strings count as empty, so "  " fails as well as null and "".
            if ( ( stringToCheck == null ) || ( stringToCheck.Trim().Length == 0 ) )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "string.parameter.cannot.be.empty", new object[] { parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if an array is empty.  If it is an ArgumentException is thrown.
        /// </summary>
        /// <param name="arrayToCheck">The array to check for emptiness.</param>
        /// <param name="parameterName">The name of the parameter we are checking.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterArrayEmpty( object[] arrayToCheck, string parameterName )
        {
            if ( ( arrayToCheck == null ) || ( arrayToCheck.Length == 0 ) )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "array.parameter.cannot.be.empty", new object[] { parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if an enumerable set is empty.  If it is an ArgumentException is thrown.
        /// </summary>
        /// <param name="enumerableToCheck">The enumerable object to check for emptiness.</param>
        /// <param name="parameterName">The name of the parameter we check.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterEnumerableEmpty( IEnumerable enumerableToCheck, string parameterName )
        {
            bool isEmpty = ( enumerableToCheck == null );
            if ( !isEmpty )
            {
                isEmpty = true;
                // Only the first element is pulled, which costs one MoveNext on lazy sequences.
                // The enumerator is not disposed.
                foreach ( object o in enumerableToCheck )
                {
                    isEmpty = false;
                    break;
                }
            }
            if ( isEmpty )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "enumerable.parameter.cannot.be.empty", new object[] { parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if an enumerable set is empty.  If it is an ArgumentException is thrown.
        /// </summary>
        /// <param name="enumerableToCheck">The enumerable object to check for emptiness.</param>
        /// <param name="parameterName">The name of the parameter we check.</param>
        /// <typeparam name="T">The type of IEnumerable being checked.</typeparam>
        [Conditional( "DEBUG" )]
        public static void IsParameterEnumerableEmpty<T>( IEnumerable<T> enumerableToCheck, string parameterName )
        {
            bool isEmpty = false;
            foreach ( T o in enumerableToCheck )
            {
                isEmpty = true;
                break;
            }
            if ( !isEmpty )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "enumerable.parameter.cannot.be.empty", new object[] { parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if an list is empty.  If it is an ArgumentException is thrown.
        /// </summary>
        /// <param name="listToCheck">The list object to chekc for emptiness.</param>
        /// <param name="parameterName">The name of the paramter we check.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterListEmpty( IList listToCheck, string parameterName )
        {
            if ( ( listToCheck == null ) || ( listToCheck.Count == 0 ) )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "list.parameter.cannot.be.empty", new object[] { parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if an generic list is empty.  If it is an ArgumentException is thrown.
        /// </summary>
        /// <param name="listToCheck">The list object to chekc for emptiness.</param>
        /// <param name="parameterName">The name of the paramter we check.</param>
        /// <typeparam name="T">The type of IList being checked.</typeparam>
        [Conditional( "DEBUG" )]
        public static void IsParameterGenericListEmpty<T>( IList<T> listToCheck, string parameterName )
        {
            if ( ( listToCheck == null ) || ( listToCheck.Count == 0 ) )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "list.parameter.cannot.be.empty", new object[] { parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if an array contains an illegal value.  If it
        /// does an ArgumentException is thrown.
        /// </summary>
        /// <param name="arrayToCheck">The array to check.</param>
        /// <param name="illegalValue">The illecal valud to check for in the array.</param>
        /// <param name="parameterName">The name of the parameter this array belongs to.</param>
        [Conditional( "DEBUG" )]
        public static void DoesParameterArrayContainValue( Array arrayToCheck, object illegalValue, string parameterName )
        {
            // Array.IndexOf compares with Equals. A null array throws ArgumentNullException here.
            if ( Array.IndexOf( arrayToCheck, illegalValue ) != -1 )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "array.parameter.cannot.contain.illegal.value", new object[] { parameterName, illegalValue } ) );
            }
        }

        /// <summary>
        /// Checks to see if a list contains an illegal value.  If it
        /// does an ArgumentException is thrown.
        /// </summary>
        /// <param name="listToCheck">The list to check.</param>
        /// <param name="illegalValue">The illecal valud to check for in the array.</param>
        /// <param name="parameterName">The name of the parameter this list belongs to.</param>
        [Conditional( "DEBUG" )]
        public static void DoesParameterListContainValue( IList listToCheck, object illegalValue, string parameterName )
        {
            // A null list throws NullReferenceException rather than ArgumentException.
            if ( listToCheck.Contains( illegalValue ) )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "list.parameter.cannot.contain.illegal.value", new object[] { parameterName, illegalValue } ) );
            }
        }

        /// <summary>
        /// Checks to see if a list contains an illegal value.  If it
        /// does an ArgumentException is thrown.
        /// </summary>
        /// <param name="listToCheck">The list to check.</param>
        /// <param name="illegalValue">The illecal valud to check for in the array.</param>
        /// <param name="parameterName">The name of the parameter this list belongs to.</param>
        /// <typeparam name="T">The type of IList being checked.</typeparam>
        [Conditional( "DEBUG" )]
        public static void DoesParameterGenericListContainValue<T>( IList<T> listToCheck, T illegalValue, string parameterName )
        {
            if ( listToCheck.Contains( illegalValue ) )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "list.parameter.cannot.contain.illegal.value", new object[] { parameterName, illegalValue } ) );
            }
        }

        /// <summary>
        /// Checks to see if an enumerable set contains an illegal value.  If it
        /// does an ArgumentException is thrown.
        /// </summary>
        /// <param name="enumerableToCheck">The set to check.</param>
        /// <param name="illegalValue">The illecal valud to check for in the array.</param>
        /// <param name="parameterName">The name of the parameter this set belongs to.</param>
        /// <typeparam name="T">The type of IEnumerable being checked.</typeparam>
        [Conditional( "DEBUG" )]
        public static void DoesParameterEnumerableContainValue<T>( IEnumerable<T> enumerableToCheck, T illegalValue, string parameterName )
        {
            foreach ( T o in enumerableToCheck )
            {
                // object.Equals avoids calling a method on a null element.
                if ( object.Equals( o, illegalValue ) )
                {
                    throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "enumerable.parameter.cannot.contain.illegal.value", new object[] { parameterName, illegalValue } ) );
                }
            }
        }

        /// <summary>
        /// Checks to see if a guid is empty, if it is an ArgumentException is thrown.
        /// </summary>
        /// <param name="guidToCheck">The Guid object to check for emptyness.</param>
        /// <param name="parameterName">The name of the parameter we are checking.</param>
        [Conditional( "DEBUG" )]
        public static void IsGuidParameterEmpty( Guid guidToCheck, string parameterName )
        {
            // Only the all-zero Guid fails.
            if ( guidToCheck == Guid.Empty )
            {
                throw new ArgumentException( ( string )ResourceStringHelper.GetUtilsResourceString( "guid.parameter.cannot.be.empty", new object[] { parameterName } ) );
            }
        }

        /// <summary>
        /// Checks to see if a value is within certain numerical bounds.  If it is not, an
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        /// <param name="valueToCheck">The value to check is between the bounds.</param>
        /// <param name="lowBounds">The low end of the range of numbers.</param>
        /// <param name="highBounds">The high end of the range of numbers.</param>
        /// <param name="parameterName">The name of the parameter we check.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterWithinBounds( int valueToCheck, int lowBounds, int highBounds, string parameterName )
        {
            // Both bounds are inclusive. Example: low 1 and high 10 accept 1 and 10 but reject 0
            // and 11.
            if ( ( valueToCheck < lowBounds ) || ( valueToCheck > highBounds ) )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.out.of.bounds", new object[] { valueToCheck, lowBounds, highBounds, parameterName } ) ); /* Parameter Value is {0}, but should be between and including {1} and {2} for parameter [{3}] */
            }
        }

        [Conditional( "DEBUG" )]
        public static void IsParameterGreaterThan( int valueToCheck, int lowBounds, string parameterName )
        {
            // This check is strict. With a lower bound of 0, a value of 0 throws and 1 passes.
            if ( valueToCheck <= lowBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.not.greater.than", new object[] { valueToCheck, lowBounds, parameterName } ) ); /* Parameter Value is {0}, but should be greater than {1} for parameter [{2}] */
            }
        }
        [Conditional( "DEBUG" )]
        public static void IsParameterGreaterThanOrEqualTo( int valueToCheck, int lowBounds, string parameterName )
        {
            // The bound itself is accepted. With a lower bound of 0, a value of 0 passes and -1
            // throws.
            if ( valueToCheck < lowBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.too.small", new object[] { valueToCheck, lowBounds, parameterName } ) ); /* Parameter Value is {0}, but should be greater than {1} for parameter [{2}] */
            }
        }

        [Conditional( "DEBUG" )]
        public static void IsParameterLessThan( int valueToCheck, int highBounds, string parameterName )
        {
            // This check is strict. With an upper bound of 10, a value of 10 throws.
            if ( valueToCheck >= highBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.not.less.than", new object[] { valueToCheck, highBounds, parameterName } ) ); /* Parameter Value is {0}, but should be less than {1} for parameter [{2}] */
            }
        }
        [Conditional( "DEBUG" )]
        public static void IsParameterLessThanOrEqualTo( int valueToCheck, int highBounds, string parameterName )
        {
            // The bound itself is accepted. With an upper bound of 10, a value of 10 passes and 11
            // throws.
            if ( valueToCheck > highBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.too.large", new object[] { valueToCheck, highBounds, parameterName } ) ); /* Parameter Value is {0}, but should be less than {1} for parameter [{2}] */
            }
        }

        /// <summary>
        /// Checks to see if a value is within certain numerical bounds.  If it is not, an
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        /// <param name="valueToCheck">The value to check is between the bounds.</param>
        /// <param name="lowBounds">The low end of the range of numbers.</param>
        /// <param name="highBounds">The high end of the range of numbers.</param>
        /// <param name="parameterName">The name of the parameter we check.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterWithinBounds( float valueToCheck, float lowBounds, float highBounds, string parameterName )
        {
            // Any comparison with NaN is false, so a NaN value passes this check.
            if ( ( valueToCheck < lowBounds ) || ( valueToCheck > highBounds ) )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.out.of.bounds", new object[] { valueToCheck, lowBounds, highBounds, parameterName } ) ); /* Parameter Value is {0}, but should be between and including {1} and {2} for parameter [{3}] */
            }
        }

        [Conditional( "DEBUG" )]
        public static void IsParameterGreaterThan( float valueToCheck, float lowBounds, string parameterName )
        {
            // A NaN value passes, because NaN <= x is false.
            if ( valueToCheck <= lowBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.not.greater.than", new object[] { valueToCheck, lowBounds, parameterName } ) ); /* Parameter Value is {0}, but should be greater than {1} for parameter [{2}] */
            }
        }
        [Conditional( "DEBUG" )]
        public static void IsParameterGreaterThanOrEqualTo( float valueToCheck, float lowBounds, string parameterName )
        {
            if ( valueToCheck < lowBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.too.small", new object[] { valueToCheck, lowBounds, parameterName } ) ); /* Parameter Value is {0}, but should be greater than {1} for parameter [{2}] */
            }
        }

        [Conditional( "DEBUG" )]
        public static void IsParameterLessThan( float valueToCheck, float highBounds, string parameterName )
        {
            if ( valueToCheck >= highBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.not.less.than", new object[] { valueToCheck, highBounds, parameterName } ) ); /* Parameter Value is {0}, but should be less than {1} for parameter [{2}] */
            }
        }
        [Conditional( "DEBUG" )]
        public static void IsParameterLessThanOrEqualTo( float valueToCheck, float highBounds, string parameterName )
        {
            if ( valueToCheck > highBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.too.large", new object[] { valueToCheck, highBounds, parameterName } ) ); /* Parameter Value is {0}, but should be less than {1} for parameter [{2}] */
            }
        }

        /// <summary>
        /// Checks to see if a value is within certain numerical bounds.  If it is not, an
        /// ArgumentOutOfRangeException is thrown.
        /// </summary>
        /// <param name="valueToCheck">The value to check is between the bounds.</param>
        /// <param name="lowBounds">The low end of the range of numbers.</param>
        /// <param name="highBounds">The high end of the range of numbers.</param>
        /// <param name="parameterName">The name of the parameter we check.</param>
        [Conditional( "DEBUG" )]
        public static void IsParameterWithinBounds( double valueToCheck, double lowBounds, double highBounds, string parameterName )
        {
            // A NaN value passes here as well. Infinity fails unless the bound is also infinite.
            if ( ( valueToCheck < lowBounds ) || ( valueToCheck > highBounds ) )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.out.of.bounds", new object[] { valueToCheck, lowBounds, highBounds, parameterName } ) ); /* Parameter Value is {0}, but should be between and including {1} and {2} for parameter [{3}] */
            }
        }

        [Conditional( "DEBUG" )]
        public static void IsParameterGreaterThan( double valueToCheck, double lowBounds, string parameterName )
        {
            if ( valueToCheck <= lowBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.not.greater.than", new object[] { valueToCheck, lowBounds, parameterName } ) ); /* Parameter Value is {0}, but should be greater than {1} for parameter [{2}] */
            }
        }
        [Conditional( "DEBUG" )]
        public static void IsParameterGreaterThanOrEqualTo( double valueToCheck, double lowBounds, string parameterName )
        {
            if ( valueToCheck < lowBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.too.small", new object[] { valueToCheck, lowBounds, parameterName } ) ); /* Parameter Value is {0}, but should be greater than {1} for parameter [{2}] */
            }
        }

        [Conditional( "DEBUG" )]
        public static void IsParameterLessThan( double valueToCheck, double highBounds, string parameterName )
        {
            if ( valueToCheck >= highBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.not.less.than", new object[] { valueToCheck, highBounds, parameterName } ) ); /* Parameter Value is {0}, but should be less than {1} for parameter [{2}] */
            }
        }
        [Conditional( "DEBUG" )]
        public static void IsParameterLessThanOrEqualTo( double valueToCheck, double highBounds, string parameterName )
        {
            if ( valueToCheck > highBounds )
            {
                throw new ArgumentOutOfRangeException( parameterName, valueToCheck, ( string )ResourceStringHelper.GetUtilsResourceString( "parameter.too.large", new object[] { valueToCheck, highBounds, parameterName } ) ); /* Parameter Value is {0}, but should be less than {1} for parameter [{2}] */
            }
        }

        /// <summary>
        /// Checks to see if a file path exists. If it does not, a FileNotFoundException is thrown.
        /// An optional ResourceString can be passed in with extra error message info.
        /// An optional Type can be passed in which will be constructed as type Exception and thrown.
        /// </summary>
        /// <param name="fileName">The file path we attempt to check.</param>
        [Conditional( "DEBUG" )]
        public static void FileExists( string fileName )
        {
            // Both type and message are null, so the default text and FileNotFoundException are
            // used.
            FileExists( fileName, null );
        }
        [Conditional( "DEBUG" )]
        public static void FileExists( string fileName, Type type )
        {
            FileExists( fileName, type, null );
        }
        [Conditional( "DEBUG" )]
        public static void FileExists( string fileName, ResourceString message )
        {
            FileExists( fileName, null, message );
        }
        [Conditional( "DEBUG" )]
        public static void FileExists( string fileName, Type type, ResourceString message )
        {
            // Change message made here, to match param in signature.
            if ( message == null || message == ResourceString.Empty )
            {
                message = ResourceStringHelper.GetUtilsResourceString( "file.does.not.exist", new object[] { fileName } ); /* File {0} does not exist. */
            }
            else
            {
                message = ResourceStringHelper.GetUtilsResourceString( "file.does.not.exist.with.message", new object[] { fileName, message } ); /* File {0} does not exist.\nAdditional message: {1} */
            }
            // A null or empty name is treated as a missing file, with no separate exception.
            if ( ( fileName == null ) || ( fileName.Length == 0 ) || ( !File.Exists( fileName ) ) )
            {
                // A type that does not derive from Exception is ignored, and the default
                // FileNotFoundException is thrown instead.
                if ( ( type != null ) && ( typeof( Exception ).IsAssignableFrom( type ) ) )
                {
                    Assembly assembly = Assembly.GetAssembly( type );
                    Exception exception;
                    if ( message != null )
                    {
                        // This accounts for how LocalizableExceptions should take their messages in constructor now instead of the way they did.
                        // We now have some custom behavior here.
                        if ( type == typeof( LocalizableException ) || type.BaseType != null && type.BaseType == typeof( LocalizableException ) )
                        {
                            // CreateInstance picks the constructor that matches the argument list.
                            // If none matches, it throws MissingMethodException in place of the
                            // intended exception.
                            exception = ( Exception )assembly.CreateInstance( type.FullName, true, BindingFlags.CreateInstance, null, new object[] { message }, CultureInfo.CurrentUICulture, null );
                        }
                        else
                        {
                            exception = ( Exception )assembly.CreateInstance( type.FullName, true, BindingFlags.CreateInstance, null, new object[] { message.ToString() }, CultureInfo.CurrentUICulture, null );
                        }
                    }
                    else
                    {
                        exception = ( Exception )assembly.CreateInstance( type.FullName, true, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentUICulture, null );
                    }
                    throw exception;
                }
                else
                {
                    throw new FileNotFoundException( ( string )message, fileName );
                }
            }
        }


        /// <summary>
        /// Checks to see if a file path does not exist. If it does exist, a FileExistsException is thrown.
        /// An optional ResourceString can be passed in with extra error message info.
        /// An optional Type can be passed in which will be constructed as type Exception and thrown.
        /// </summary>
        /// <param name="fileName">The file path we attempt to check.</param>
        [Conditional( "DEBUG" )]
        public static void FileDoesNotExist( string fileName )
        {
            FileDoesNotExist( fileName, null );
        }
        [Conditional( "DEBUG" )]
        public static void FileDoesNotExist( string fileName, Type type )
        {
            FileDoesNotExist( fileName, type, null );
        }
        [Conditional( "DEBUG" )]
        public static void FileDoesNotExist( string fileName, ResourceString message )
        {
            FileDoesNotExist( fileName, null, message );
        }
        [Conditional( "DEBUG" )]
        public static void FileDoesNotExist( string fileName, Type type, ResourceString message )
        {
            // Change message made here, to match param in signature.
            if ( message == null || message == ResourceString.Empty )
            {
                message = ResourceStringHelper.GetUtilsResourceString( "file.exists", new object[] { fileName } ); /* File {0} exists. */
            }
            else
            {
                message = ResourceStringHelper.GetUtilsResourceString( "file.exists.with.message", new object[] { fileName, message } ); /* File {0} exists.\nAdditional message: {1} */
            }

            // A null or empty name also throws, so this check fails for it as well.
            if ( ( fileName == null ) || ( fileName.Length == 0 ) || File.Exists( fileName ) )
            {
                if ( ( type != null ) && ( typeof( Exception ).IsAssignableFrom( type ) ) )
                {
                    Assembly assembly = Assembly.GetAssembly( type );
                    Exception exception;
                    if ( message != null )
                    {
                        // No LocalizableException special case applies here, so the type always
                        // needs a constructor that takes a string.
                        exception = ( Exception )assembly.CreateInstance( type.FullName, true, BindingFlags.CreateInstance, null, new object[] { message.ToString() }, CultureInfo.CurrentUICulture, null );
                    }
                    else
                    {
                        exception = ( Exception )assembly.CreateInstance( type.FullName, true, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentUICulture, null );
                    }
                    throw exception;
                }
                else
                {
                    throw new FileExistsException( message, fileName );
                }
            }
        }
        [Conditional( "DEBUG" )]
        public static void Fail( ResourceString message )
        {
            // Like the other checks, this is removed from release builds, so execution continues
            // past the call there.
            throw new Exception( message.ToString() );
        }

        #endregion
    }
}

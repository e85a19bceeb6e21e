using System;

namespace Bespoke.Robotics.Common
{
    public static class Assert
    {
        /// <summary>
        /// Asserts a parameter is not null.
        /// </summary>
        public static void ParamIsNotNull(string paramName, object param)
        {
            // Only null is rejected; empty strings pass.
            if (null == param)
                throw new ArgumentNullException(paramName);
        }

        /// <summary>
        /// Asserts a parameter is not null, and not empty if it is a string.
        /// </summary>
        /// <param name="param">Param must not be null or an empty string.</param>
        public static void ParamIsNotNull(object param)
        {
            // A string counts as missing when empty as well as null, so "" throws here while the
            // named overload lets it through. Whitespace-only strings still pass.
            var isNull = null == param || (param is string && string.IsNullOrEmpty((string)param));

            if(isNull)
                throw new ArgumentNullException();
        }

        public static void IsTrue(bool condition)
        {
            // Passes an empty parameter name, so the thrown exception names no parameter.
            IsTrue(string.Empty, condition);
        }

        public static void IsTrue(string paramName, bool condition)
        {
            if (!condition)
                throw new ArgumentException("Condition false", paramName);
        }
    }
}

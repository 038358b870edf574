/*
 * Wraps an integer error code in a class that converts implicitly to and from int, so codes can be
 * declared and compared as plain numbers. Equals, ==, != and GetHashCode all go by Value alone, so
 * two separately created instances holding the same number are equal. Codes for particular
 * elements sit in nested classes, numbered on from the general ones.
 */
namespace Garmedor.Acmp.App.Libs.Services.PublicApiSchema
{
    public class SchemaErrorCode
    {
        public int Value { get; set; }

        /// <summary>
        /// Each field is a separate instance built by the int conversion below, so matching a
        /// result against these codes must use Equals or ==, not reference identity.
        /// </summary>
        public static readonly SchemaErrorCode Ok = 1;
        public static readonly SchemaErrorCode Mandatory = 2;
        public static readonly SchemaErrorCode Unspecified = -1;
        
        #region Type Extensions
        public static implicit operator int(SchemaErrorCode resultCode)
        {
            // A null code converts to -1: Value is skipped, and Unspecified, which is not null,
            // goes back through this operator and yields its own Value.
            return resultCode?.Value ?? Unspecified;
        }

        public static implicit operator SchemaErrorCode(int resultCode)
        {
            return new SchemaErrorCode {Value = resultCode};
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            var errorCode = obj as SchemaErrorCode;
            return !ReferenceEquals(errorCode, null) && Value == errorCode.Value;
        }

        /// <summary>
        /// A null code equals only another null, and != is always the negation of ==.
        /// </summary>
        public static bool operator ==(SchemaErrorCode errorCode, SchemaErrorCode errorCode2)
        {
            if (ReferenceEquals(errorCode, null))
            {
                return ReferenceEquals(errorCode2, null);
            }

            if (ReferenceEquals(errorCode2, null))
            {
                return false;
            }

            return errorCode.Equals(errorCode2);
        }

        public static bool operator !=(SchemaErrorCode errorCode, SchemaErrorCode errorCode2)
        {
            if (ReferenceEquals(errorCode, null))
            {
                return !ReferenceEquals(errorCode2, null);
            }

            if (ReferenceEquals(errorCode2, null))
            {
                return true;
            }

            return !errorCode.Equals(errorCode2);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        #endregion
        
        #region Element Errors
        public static class String
        {
            public static readonly SchemaErrorCode TooLong = 3;
            public static readonly SchemaErrorCode InvalidPattern = 4;
        }
        #endregion
    }
}

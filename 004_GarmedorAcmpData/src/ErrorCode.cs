/*
 * Wraps an integer result code in a reference type whose equality, hashing and success test depend
 * only on the numeric value. Integers convert to codes by looking up the known instances, and
 * codes convert back to int, with null becoming -1.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.Data
{
    public class ErrorCode
    {
        private const int ErrorOK = 0;
        private const int ErrorUnspecified = -1;

        private int value;

        public static readonly ErrorCode Ok = new ErrorCode { Value = ErrorOK };
        public static readonly ErrorCode Unspecified = new ErrorCode { Value = ErrorUnspecified };

        /// <summary>
        /// Static initializers run in textual order, so Ok and Unspecified must be declared above
        /// this line or the list would hold nulls; Parse finds only 0 and -1 and returns null for
        /// anything else.
        /// </summary>
        private static readonly List<ErrorCode> ErrorCodes = new List<ErrorCode> {Ok, Unspecified};

        public bool IsError
        {
            // Goes through operator ==, so a subclass instance holding 0 also counts as success,
            // and every other value, negative ones included, counts as an error.
            get { return this != Ok; }
        }

        public bool IsSuccessful
        {
            get { return this == Ok; }
        }

        public int Value
        {
            get { return value; }
            set { this.value = value; }
        }

        protected ErrorCode()
        {
        }

        public static implicit operator int(ErrorCode resultCode)
        {
            // A null code converts to -1, the same number Unspecified holds.
            return (object)resultCode == null ? ErrorUnspecified : resultCode.value;
        }

        public static implicit operator ErrorCode(int resultCode)
        {
            var errorCode = Parse(resultCode);
            // For example, converting 5 throws here because Parse found no entry; the object cast
            // avoids the overloaded operator.
            if ((object)errorCode == null) throw new InvalidOperationException(string.Format("There is no possible ErrorCode for {0}. If you use a dynamic value, use the parse method instead.", resultCode));
            return errorCode;
        }

        public static ErrorCode Parse(int resultCode)
        {
            return ErrorCodes.Find(x => x.Value == resultCode);
        }

        public override string ToString()
        {
            return Value.ToString();
        }

        public override bool Equals(object obj)
        {
            var errorCode = obj as ErrorCode;
            if ((object)errorCode != null) return Value == errorCode.Value;
            // A boxed int is compared directly, so Ok.Equals(0) is true; any other type gives
            // false.
            if (obj is int)
            {
                var intValue = (int) obj;
                return Value == intValue;
            }
            return false;
        }

        /// <summary>
        /// The object casts avoid calling this operator recursively. A null code equals only
        /// another null, and != is always the negation of ==.
        /// </summary>
        public static bool operator ==(ErrorCode errorCode, ErrorCode errorCode2)
        {
            if ((object)errorCode == null) return (object)errorCode2 == null;
            if ((object)errorCode2 == null) return false;
            return errorCode.Equals(errorCode2);
        }

        public static bool operator !=(ErrorCode errorCode, ErrorCode errorCode2)
        {
            if ((object)errorCode == null) return (object)errorCode2 != null;
            if ((object)errorCode2 == null) return true;
            return !errorCode.Equals(errorCode2);
        }

        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
    }
}

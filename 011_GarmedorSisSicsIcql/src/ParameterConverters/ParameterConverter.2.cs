/*
 * Base for converters from a fixed input type TIn. CanConvert accepts a requested input type when
 * TIn is assignable to it; for example, object accepts XElement. It then leaves the output check
 * to subclasses. Convert casts to TIn, which throws InvalidCastException on a mismatch.
 */
using System;

namespace Garmedor.Sis.Sics.Icql.ParameterConverters
{
    internal abstract class ParameterConverter<TIn> : IParameterConverter
    {
        protected Type InType { get; } = typeof(TIn);

        public bool CanConvert(Type inType, Type outType)
        {
            return inType.IsAssignableFrom(InType) && CanConvert(outType);
        }

        protected abstract bool CanConvert(Type to);

        public object Convert(object value, Type targetType)
        {
            return Convert((TIn)value, targetType);
        }

        protected abstract object Convert(TIn value, Type targetType);
    }
}

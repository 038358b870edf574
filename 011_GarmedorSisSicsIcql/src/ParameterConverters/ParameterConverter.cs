/*
 * Adds a fixed output type. A requested target type is accepted when it is TOut or a type derived
 * from it and CanConvertToOut, which accepts everything by default, also agrees. Convert passes
 * the target type on, so ConvertToOut can produce a more derived instance.
 */
using System;

namespace Garmedor.Sis.Sics.Icql.ParameterConverters
{
    internal abstract class ParameterConverter<TIn, TOut> : ParameterConverter<TIn>
    {
        protected Type OutType { get; } = typeof(TOut);

        protected override bool CanConvert(Type outType)
        {
            return OutType.IsAssignableFrom(outType) && CanConvertToOut(outType);
        }

        protected virtual bool CanConvertToOut(Type outType)
        {
            return true;
        }

        protected override object Convert(TIn value, Type targetType)
        {
            return ConvertToOut(value, targetType);
        }

        protected abstract TOut ConvertToOut(TIn value, Type targetType);
    }
}

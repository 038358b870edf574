/*
 * Declares a check by source and target type, and a conversion.
 */
using System;

namespace Garmedor.Sis.Sics.Icql.ParameterConverters
{
    internal interface IParameterConverter
    {
        bool CanConvert(Type from, Type to);
        object Convert(object value, Type targetType);
    }
}

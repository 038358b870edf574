/*
 * Maps the public contract time unit to the internal TimeUnit; days, weeks, months and years map
 * directly, and null or any other value becomes Months.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data;

public static class TimeUnitConversion
{
    public static TimeUnit ToTimeUnit(this TContractTimeUnit_V1? value) =>
        value switch {
            TContractTimeUnit_V1.tuDays => TimeUnit.Days,
            TContractTimeUnit_V1.tuWeeks => TimeUnit.Weeks,
            TContractTimeUnit_V1.tuMonths => TimeUnit.Months,
            TContractTimeUnit_V1.tuYears => TimeUnit.Years,
            _ => TimeUnit.Months
        };
}

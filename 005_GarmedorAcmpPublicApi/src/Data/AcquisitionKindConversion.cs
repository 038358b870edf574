/*
 * Maps acquisition kinds between the internal enum and the public V1 enum, in both directions, as
 * extension methods. The two directions are not symmetric. Outbound, a kind that is not listed
 * becomes null. Inbound, null or a value that is not listed becomes Purchased. So an unlisted
 * internal kind comes back as Purchased after a round trip.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    static class AcquisitionKindConversion
    {
        public static TAcquisitionKind_V1? ToTAcquisitionKind_V1(this AcquisitionKind value)
        {
            switch (value)
            {
                case AcquisitionKind.Purchased:
                    return TAcquisitionKind_V1.Purchased;
                case AcquisitionKind.Leased:
                    return TAcquisitionKind_V1.Leased;
                case AcquisitionKind.Financed:
                    return TAcquisitionKind_V1.Financed;
                case AcquisitionKind.Rented:
                    return TAcquisitionKind_V1.Rented;
                // Any internal kind other than the four listed yields null instead of throwing.
                default:
                    return null;
            }
        }

        public static AcquisitionKind ToAcquisitionKind(this TAcquisitionKind_V1? value)
        {
            if (value != null)
            {
                switch (value)
                {
                    case TAcquisitionKind_V1.Purchased:
                        return AcquisitionKind.Purchased;
                    case TAcquisitionKind_V1.Leased:
                        return AcquisitionKind.Leased;
                    case TAcquisitionKind_V1.Financed:
                        return AcquisitionKind.Financed;
                    case TAcquisitionKind_V1.Rented:
                        return AcquisitionKind.Rented;
                }
            }
            // Reached for null and for any value outside the four cases, which all fall back to
            // Purchased.
            return AcquisitionKind.Purchased;
        }
    }
}

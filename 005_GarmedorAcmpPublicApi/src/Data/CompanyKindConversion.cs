/*
 * Translates company kinds between the internal enum and the ck-prefixed public V1 enum. Unlike
 * the other kind conversions here, neither direction is nullable and neither has a fallback. The
 * four named values map one to one, and any other value throws InvalidOperationException. A new
 * enum member therefore has to be added to both switches.
 */
using System;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public static class CompanyKindConversion
    {
        public static TCompanyKind_V1 ToTCompanyKind_V1(this CompanyKind value)
        {
            switch (value)
            {
                case CompanyKind.Vendor:
                    return TCompanyKind_V1.ckVendor;
                case CompanyKind.Manufacturer:
                    return TCompanyKind_V1.ckManufacturer;
                case CompanyKind.ServicePartner:
                    return TCompanyKind_V1.ckServicePartner;
                case CompanyKind.Undefined:
                    return TCompanyKind_V1.ckUndefined;
                // Out-of-range values, such as an integer cast to the enum, throw rather than map
                // to Undefined.
                default:
                    throw new InvalidOperationException();
            }
        }

        public static CompanyKind ToCompanyKind(this TCompanyKind_V1 value)
        {
            switch (value)
            {
                case TCompanyKind_V1.ckVendor:
                    return CompanyKind.Vendor;
                case TCompanyKind_V1.ckManufacturer:
                    return CompanyKind.Manufacturer;
                case TCompanyKind_V1.ckServicePartner:
                    return CompanyKind.ServicePartner;
                case TCompanyKind_V1.ckUndefined:
                    return CompanyKind.Undefined;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}

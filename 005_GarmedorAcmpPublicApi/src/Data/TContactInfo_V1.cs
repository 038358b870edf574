/*
 * Maps the shared contact summary between the API and ContactInfo in both directions. It is the
 * element type of the company link lists and the base of TContact_V2 and TContact_V3. Both
 * operators return null for null input, so null entries in a list pass through as null.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TContactInfo_V1
    {
        public static implicit operator ContactInfo(TContactInfo_V1 right)
        {
            if (right == null)
                return null;

            return new ContactInfo
            {
                Id = right.ID,
                Name = right.Name,
                FamilyName = right.FamilyName,
                Email = right.Email,
                FullName = right.FullName,
                HasPhoneNumber = right.HasPhoneNumber ?? default,
                HasDeleteFlag = right.HasDeleteFlag ?? default,
                IsUser = right.IsUser ?? default,
            };
        }

        public static implicit operator TContactInfo_V1(ContactInfo right)
        {
            if (right == null)
                return null;

            return new TContactInfo_V1
            {
                ID = right.Id,
                Name = right.Name,
                FamilyName = right.FamilyName,
                Email = right.Email,
                FullName = right.FullName,
                HasPhoneNumber = right.HasPhoneNumber,
                HasDeleteFlag = right.HasDeleteFlag,
                IsUser = right.IsUser,
            };
        }

        public AcmpGuid ID { get; set; }
        public string Name { get; set; }
        public string FamilyName { get; set; }
        public string FullName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Nullable so each flag can be omitted from serialized output through the ShouldSerialize
        /// methods below. Converting to ContactInfo turns a missing flag into false.
        /// </summary>
        public bool? HasPhoneNumber { get; set; }
        public bool? IsUser { get; set; }
        public bool? HasDeleteFlag { get; set; }

        public bool ShouldSerializeHasPhoneNumber() => HasPhoneNumber.HasValue;
        public bool ShouldSerializeIsUser() => IsUser.HasValue;
        public bool ShouldSerializeHasDeleteFlag() => HasDeleteFlag.HasValue;
    }
}

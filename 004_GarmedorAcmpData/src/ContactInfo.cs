/*
 * Contact summary with family name, email, full name and several flags.
 */
namespace Garmedor.Acmp.Data
{
    public class ContactInfo : AcmpData
    {
        public string FamilyName { get; set; }
        public string Email { get; set; }
        public string FullName { get; set; }
        public bool HasPhoneNumber { get; set; }
        public bool HasDeleteFlag { get; set; }
        public bool IsUser { get; set; }

        /// <summary>
        /// Joins the first character of Name and the first character of FamilyName, skipping either
        /// one when it is null or empty. Name "Alpha" with FamilyName "Beta" gives "AB"; both empty
        /// gives an empty string.
        /// </summary>
        public string NameAbbreviation => (string.IsNullOrEmpty(Name) ? string.Empty : Name[0].ToString()) + (string.IsNullOrEmpty(FamilyName) ? string.Empty : FamilyName[0].ToString());
    }
}

/*
 * Holds fixed string identifiers for a single storage partition: each nested class gives one
 * object kind's OuId string and the names of its fields, and a few add Special ids for particular
 * records. The link classes declare only a pair of id field names. Because these are const, their
 * values are copied into each referencing assembly when that assembly is built, so a changed value
 * takes effect only after callers are rebuilt.
 */
namespace Garmedor.Sis.Sics.Interfaces.UserManagement
{
    public static class UserManagementObjectConstants
    {
        /// <summary>
        /// This is the only partition name here; none of the nested classes declares a partition of
        /// its own.
        /// </summary>
        public const string PartitionName = "USERMANAGEMENT";

        public static class ConsoleProfileInfo
        {
            public const string Profile = "Profile";
        }

        public static class Domain
        {
            /// <summary>
            /// Domain and Route declare only an OuId and no field names.
            /// </summary>
            public const string OuId = "25D5E7D8-3EF8-407B-9F3F-3CEE8C9BA112";
        }

        public static class ForwardedAdDomainUser
        {
            /// <summary>
            /// The field names match ForwardedUser's one for one, with the same string values;
            /// AdDomain is the only extra field.
            /// </summary>
            public const string OuId = "4B07B6B5-62DB-49B4-8907-F4388C4CF088";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string IsEnabled = "IsEnabled";
            public const string UserType = "UserType";
            public const string RouteId = "RouteId";
            public const string DomainId = "DomainId";
            public const string Domain = "Domain";
            public const string AdDomain = "AdDomain";
        }

        public static class ForwardedUser
        {
            public const string OuId = "05BCDB84-126C-4675-9799-20BD2EE914B7";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string IsEnabled = "IsEnabled";
            public const string UserType = "UserType";
            public const string RouteId = "RouteId";
            public const string DomainId = "DomainId";
            public const string Domain = "Domain";
        }

        public static class Right
        {
            public const string OuId = "725B68BE-F78D-40EF-A85A-96691CF4EF3F";
            public const string FullName = "FullName";
            public const string RequiresFullAccess = "RequiresFullAccess";
        }

        public static class RightToRightLink
        {
            /// <summary>
            /// Like the other link kinds, this declares just two id field names and no other
            /// fields.
            /// </summary>
            public const string OuId = "7216EFEF-CB32-4F53-A007-F78072A16B02";
            public const string RightId = "RightId";
            public const string DependencyId = "DependencyId";
        }

        public static class Role
        {
            public const string OuId = "CCC0FA0B-B4F6-4702-9476-7883E0B4C7DF";
            public const string IsSystemRole = "IsSystemRole";

            public static class Special
            {
                /// <summary>
                /// Special holds fixed ids for particular Role records, in the same GUID text form
                /// as OuId but kept apart from it.
                /// </summary>
                public const string FullAccessId = "0FD41FDC-4D3F-43F2-BFE7-382B4850A20F";
                public const string UserId = "C7AFDCFB-FFFD-45B4-B063-024FD104148B";
                public const string ReadOnlyId = "139995F9-33FF-44AC-BBD1-8C2DE31FE402";
                public const string DashboardOnlyId = "C2125C43-EB22-4498-BF18-684ED24A7236";
            }
        }

        public static class RoleToRightLink
        {
            public const string OuId = "0CB29134-60CE-401B-8B4A-784B1F58C267";
            public const string RoleId = "RoleId";
            public const string RightId = "RightId";
        }

        public static class Route
        {
            public const string OuId = "7FF3FEC0-F6AA-4205-9507-10E31B68CE84";
        }

        public static class TokenEntry
        {
            public const string OuId = "A9BB3A54-82A1-4204-AA08-7EFA127A277A";
            /// <summary>
            /// This UserId is a field name, while Role.Special.UserId, despite the same member
            /// name, is a GUID value.
            /// </summary>
            public const string UserId = "UserId";
            public const string ExpireDate = "ExpireDate";
            public const string AuthenticationProtocol = "AuthenticationProtocol";
            public const string ExternalToken = "ExternalToken";
        }

        public static class User
        {
            public const string OuId = "21DCF872-A48F-4545-9B48-D3329928C219";
            /// <summary>
            /// PasswordHash, Salt and IterationCount are separate field names, so each is stored
            /// and read as its own field.
            /// </summary>
            public const string PasswordHash = "PasswordHash";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string IsEnabled = "IsEnabled";
            public const string UserType = "UserType";
            public const string Salt = "Salt";
            public const string IterationCount = "IterationCount";
            /// <summary>
            /// User declares both UserStatus and IsEnabled, whereas both forwarded user kinds have
            /// IsEnabled but no UserStatus.
            /// </summary>
            public const string UserStatus = "UserStatus";

            public static class Special
            {
                /// <summary>
                /// Only User and Role define Special ids, and OperatorId is the only one for User.
                /// </summary>
                public const string OperatorId = "56159DB2-3C7D-42BC-8B6D-C97CC3A39BF8";
            }
        }

        public static class UserToRoleLink
        {
            public const string OuId = "F643C598-A5BC-48B8-8414-167292DACB18";
            public const string UserId = "UserId";
            public const string RoleId = "RoleId";
        }
    }
}

/*
 * Maps data types to the Guid of the right needed to add, delete or edit them, and holds two more
 * rights tied to actions rather than types. Each table is keyed by exact Type, so a lookup uses
 * the runtime type's own entry and never falls back to a base class; TicketInfo, for instance, has
 * no entry although Ticket has one. Asset and AssetCollection share one right in each table, so
 * checks treat them alike.
 */
using System;
using System.Collections.Generic;

namespace Garmedor.Acmp.Data.Constants
{
    public static class RightIds
    {
        /// <summary>
        /// Eleven types can be added. The Ticket Guid is written without braces, which Guid parsing
        /// accepts and reads to the same value as the braced form. Indexing with a type that has no
        /// entry throws KeyNotFoundException, so use TryGetValue for types that are absent here,
        /// such as TicketWorkingTime.
        /// </summary>
        public static readonly Dictionary<Type, Guid> AddRights = new Dictionary<Type, Guid>
                               {
                                {   typeof(Asset), new Guid("{47E218B3-1564-405D-AA51-76E1C2993B39}") },
                                {   typeof(AssetCollection), new Guid("{47E218B3-1564-405D-AA51-76E1C2993B39}") },
                                {   typeof(CostCenter), new Guid("{8BF6771E-D6F4-407E-B76F-37786C05DEA2}") },
                                {   typeof(Contract), new Guid("{EA49F8AC-8F81-4332-9B5D-66E6AA3BADFF}") },
                                {   typeof(Location), new Guid("{4E95652A-592D-414F-800B-66EA131A70CC}") },
                                {   typeof(Department), new Guid("{CA6E6738-5015-42BA-B80D-072BB2B42883}") },
                                {   typeof(Contact), new Guid("{C6F4FA56-7FCE-439F-87E4-3C1DB77BE2D8}") },
                                {   typeof(Company), new Guid("{5F7C5ECE-400A-4F0A-8046-C6A3BDE82916}") },
                                {   typeof(Ticket), new Guid("568D52EB-4EE8-4020-8784-8C14F9B3DDB7") },
                                {   typeof(TicketComment), new Guid("{270587B5-D6B5-4061-889D-ACD0F7AA9584}") },
                                {   typeof(TicketCost), new Guid("{5CA9E7E4-04BC-452C-B8E6-04DA50401854}") }
                               };

        /// <summary>
        /// The widest table at fourteen entries: it also covers TicketWorkingTime, TicketAttachment
        /// and Email, which have no add or edit right. TicketAttachment has its own entry, separate
        /// from TicketAttachmentInfo, which has none.
        /// </summary>
        public static readonly Dictionary<Type, Guid> DeleteRights = new Dictionary<Type, Guid>
                               {
                                   { typeof(Asset), new Guid("{B084447E-0AE7-43D1-8F56-5F69D19092BD}") },
                                   { typeof(AssetCollection), new Guid("{B084447E-0AE7-43D1-8F56-5F69D19092BD}") },
                                   { typeof(CostCenter), new Guid("{75C792C1-8020-44F4-95D4-8EDAEF4167D5}") },
                                   { typeof(Contract), new Guid("{B7949629-E0C6-4520-B61F-BA45789724B6}") },
                                   { typeof(Location), new Guid("{32409A36-E550-44F5-AF6A-A59B496C09CB}") },
                                   { typeof(Department), new Guid("{9D0FA6AD-BDA1-4B01-B8F7-486664D5EE80}") },
                                   { typeof(Contact), new Guid("{A6AA75F8-3A43-4EB7-B573-FE5D962FFCD0}") },
                                   { typeof(Company), new Guid("{CAECA0F8-8E26-4E24-9A92-B9C7B3B0A0B3}") },
                                   { typeof(Ticket), new Guid("{FA3F00B9-C441-4F9B-ACC7-A2D0639AA930}") },
                                   { typeof(TicketComment), new Guid("{D84C376B-1669-40E2-81C9-F2DEE6A710A6}") }, 
                                   { typeof(TicketWorkingTime), new Guid("{8D7E15B6-CAC1-4E9C-B720-D03A1C06DD49}") }, 
                                   { typeof(TicketCost), new Guid("{BC274415-E94D-4470-BEA9-82789A02E39D}") },
                                   { typeof(TicketAttachment), new Guid("{938E6913-A198-48D6-9C14-704679A9F2F0}") },
                                   { typeof(Email), new Guid("{954B9416-A228-4B36-ACA6-E84BCE0EAA76}") }
                               };

        /// <summary>
        /// Covers the same eleven types as AddRights, each under a different Guid from its add
        /// right.
        /// </summary>
        public static readonly Dictionary<Type, Guid> EditRights = new Dictionary<Type, Guid>
                               {
                                   { typeof(Asset), new Guid("{EA488084-5780-481F-A63D-5424B99FD0D6}") },
                                   { typeof(AssetCollection), new Guid("{EA488084-5780-481F-A63D-5424B99FD0D6}") },
                                   { typeof(CostCenter), new Guid("{FBDB6510-7A47-4636-B9EE-2874E729BFD2}") },
                                   { typeof(Contract), new Guid("{3CC7C954-9853-49FC-8AC5-408C87874BDD}") },
                                   { typeof(Location), new Guid("{923D4A63-2FFA-476C-91A6-186A96AB3239}") },
                                   { typeof(Department), new Guid("{65319DA1-3647-4F5D-8F47-A5A3E3F37E48}") },
                                   { typeof(Contact), new Guid("{CFACD9F7-AAF5-4B7F-82A7-C66B18C1511E}") },
                                   { typeof(Company), new Guid("{8F2424FD-BB06-4E15-9A9B-4BCE9C579D8B}") },
                                   { typeof(Ticket), new Guid("{8D7E15B6-CAC1-4E9C-B720-D03A1C06DD49}") },
                                   { typeof(TicketComment), new Guid("{F2CA3514-29F0-4272-839C-063B00CAECF2}") },
                                   { typeof(TicketCost), new Guid("{BC274415-E94D-4470-BEA9-82789A02E39D}") }
                               };

        /// <summary>
        /// Rights that belong to an action rather than a data type, read directly as fields instead
        /// of through a Type lookup.
        /// </summary>
        public static class Miscellaneous
        {
            public static readonly Guid LendReturnAsset = new Guid("{3A227A3A-E973-4DE9-B404-E59798818A63}");
            public static readonly Guid OpenEmailMonitor = new Guid("{B8E2960A-C988-4D5E-AD74-12D2FDFCCE3E}");
        }

    }
}

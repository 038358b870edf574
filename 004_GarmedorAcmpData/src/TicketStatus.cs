/*
 * Localized, orderable ticket status that equals any other status with the same Id.
 */
using System;
using Garmedor.Acmp.Data.Interfaces;

namespace Garmedor.Acmp.Data
{
    public class TicketStatus : UniqueIdentifiableData, ILocalizedObject
    {
        public string Caption_de { get; set; }
        public string Caption_en { get; set; }
        public int StateOrder { get; set; }

        /// <summary>
        /// Id to compare a status against when checking for the closed state.
        /// </summary>
        public static readonly Guid TicketClosedId = Guid.Parse("{5DD99459-2877-4732-B942-FD241E935C11}");
    }
}

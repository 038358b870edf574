using System;

namespace Garmedor.Acmp.PublicApi.Data
{
	/// <summary>
	/// A comment on a ticket; TicketID ties it to its ticket and Creator holds the author.
	/// </summary>
	public class TTicketComment_V1
	{
        /// <summary>
        /// ID von Kommentar
        /// </summary>
        public AcmpGuid ID { get; set; }
        /// <summary>
        /// ID von Ticket
        /// </summary>
        public AcmpGuid TicketID { get; set; }
        /// <summary>
        /// Ersteller. Erhalten Sie von GetUsers, GetUsersByExternalContactID oder GetUsersByResponsiblePhoneNr
        /// </summary>
        public TContactInfo_V1 Creator { get; set; }
        /// <summary>
        /// Inhalt des Kommentars im Format HTML
        /// </summary>
        public string HtmlComment { get; set; }
        /// <summary>
        /// Inhalt des Kommentars im Format Text
        /// </summary>
        public string PlainComment { get; set; }
        /// <summary>
        /// Datum und Uhrzeit der Erstellung
        /// </summary>
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Externer Mail nach False wenn Kommentar intern
        /// </summary>
        public bool IsExternal { get; set; }
        /// <summary>
        /// Mailtext
        /// </summary>
        public string ExternalMail { get; set; }
        /// <summary>
        /// Emailempfänger
        /// </summary>
        public string ExternalRecepient { get; set; }
        /// <summary>
        /// Zyklische Email
        /// </summary>
        public string ExternalCC { get; set; }
        /// <summary>
        /// Kommentar ist öffentlich und wird per Email verschickt
        /// </summary>
        public bool IsPublic { get; set; }
        /// <summary>
        /// Empfänger und CarbonCopy (bevorzugt anzugeben), 
        /// </summary>
        public string PublicRecipient { get; set; }
        /// <summary>
        /// Further recipients for the public mail, next to PublicRecipient.
        /// </summary>
        public string PublicCC { get; set; }
        public string PublicBCC { get; set; }
        /// <summary>
        /// Signature
        /// </summary>
        public string SignatureHtml { get; set; }
        /// <summary>
        /// Sichtbar für Web
        /// </summary>
        public bool IsVisibleForWeb { get; set; }
    }
}

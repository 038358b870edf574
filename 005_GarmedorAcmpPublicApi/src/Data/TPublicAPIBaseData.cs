/*
 * Empty XML base type whose XmlInclude list lets XmlSerializer handle both ticket subtypes.
 */
using System.Xml.Serialization;

namespace Garmedor.Acmp.PublicApi.Data
{
	[XmlRoot(nameof(TPublicAPIBaseData))]
	[XmlType(nameof(TPublicAPIBaseData))]
	[XmlInclude(typeof(TTicketInfo_V1))]
	[XmlInclude(typeof(TTicketCommentInfo_V1))]
	public class TPublicAPIBaseData
	{
	}
}

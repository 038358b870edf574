/*
 * Converts a ticket template summary between the public API shape and the domain TicketTemplate.
 * Id and Name come from the AcmpData base class; only IsHotTopic is declared here.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TTicketTemplateInfo_V1 : AcmpData
    {
        public static implicit operator TicketTemplate(TTicketTemplateInfo_V1 right)
        {
            // A null source yields null. Otherwise Id, Name and IsHotTopic are copied.
            if (right == null) return null;
            
            return new TicketTemplate()
            {
                Id = right.Id,
                Name = right.Name,
                IsHotTopic = right.IsHotTopic,
            };
        }
        
        public static implicit operator TTicketTemplateInfo_V1(TicketTemplate right)
        {
            return new TTicketTemplateInfo_V1()
            {
                Id = right.Id,
                Name = right.Name,
                IsHotTopic = right.IsHotTopic,
            };
        }
        
        public bool IsHotTopic { get; set; }
    }
}

using System;
using System.Collections.Generic;
using Garmedor.Acmp.App.Resources;

namespace Garmedor.Acmp.App.Models
{
    /// <summary>
    /// The basic asset fields an asset type can prescribe, by the fixed field ids the server uses
    /// (the same ids as in BasicFieldContexts), with their captions in the current UI language.
    /// </summary>
    public static class BasicFields
    {
        public static IReadOnlyList<(Guid Id, string Caption)> AllFields => new List<(Guid Id, string Caption)>
        {
            (Guid.Parse("{4097E900-ADE8-4658-B3FF-F9326828EDB8}"), TextResources.Manufacturer),
            (Guid.Parse("{4D85CDAA-11FF-47A7-A5E6-A2344DA75769}"), TextResources.CostCenter),
            (Guid.Parse("{83A5CC93-F587-4D2F-98D5-276268AB6B97}"), TextResources.ServicePartner),
            (Guid.Parse("{ABC546D9-3919-4DEE-9FA2-9B4866747D8F}"), TextResources.Contact),
            (Guid.Parse("{79506DB0-2931-46F4-8767-5F254CC9ABED}"), TextResources.Department),
            (Guid.Parse("{9B267317-5C32-48D7-B877-1F58026F0D26}"), TextResources.Vendor),
            (Guid.Parse("{52B6F97B-3A82-4A07-9E6B-64E1FE618CD7}"), TextResources.Location),
            (Guid.Parse("{D71C45B5-4F00-4442-9D26-D5827C232C25}"), TextResources.Model),
            (Guid.Parse("{AD77DFA0-DC0B-4264-A59E-251DE6293D0C}"), TextResources.SerialNumber),
            (Guid.Parse("{B5855E24-0138-4CF1-B0E2-CEA2C3A28D1D}"), TextResources.InventoryNumber),
            (Guid.Parse("{E8D28949-C99E-4E3A-834F-88E779737424}"), TextResources.Contract)
        };
    }
}

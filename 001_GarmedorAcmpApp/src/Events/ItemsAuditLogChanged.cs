/*
 * Declares Prism pub/sub event types that carry a Guid payload. They fall under three bases, for
 * changes, additions and deletions, and each base has one subclass per item kind. The bases have
 * protected constructors, so only the concrete subclasses can be created. Publishers and
 * subscribers therefore have to ask the event aggregator for a specific subclass, which keeps each
 * kind's messages on its own channel.
 */
using Prism.Events;

using System;

namespace Garmedor.Acmp.App.Events
{
    public class ItemChangedEvent : PubSubEvent<Guid> { protected ItemChangedEvent() { } }
    public class AssetChangedEvent : ItemChangedEvent { }
    public class LocationChangedEvent : ItemChangedEvent { }
    public class CostCenterChangedEvent : ItemChangedEvent { }
    public class CompanyChangedEvent : ItemChangedEvent { }
    public class DepartmentChangedEvent : ItemChangedEvent { }
    public class ContactChangedEvent : ItemChangedEvent { }

    /// <summary>
    /// Among these types, tickets have a change event only, with no added or deleted counterpart.
    /// </summary>
    public class TicketChangedEvent : ItemChangedEvent { }





    public class ItemAddedEvent : PubSubEvent<Guid> { protected ItemAddedEvent() { } }
    public class LocationAddedEvent : ItemAddedEvent { }
    public class AssetAddedEvent : ItemAddedEvent { }
    public class CostCenterAddedEvent : ItemAddedEvent { }
    public class CompanyAddedEvent : ItemAddedEvent { }
    public class DepartmentAddedEvent : ItemAddedEvent { }
    public class ContactAddedEvent : ItemAddedEvent { }





    public class ItemDeletedEvent : PubSubEvent<Guid> { protected ItemDeletedEvent() { } }
    public class LocationDeletedEvent : ItemDeletedEvent { }
    public class AssetDeletedEvent : ItemDeletedEvent { }
    public class CostCenterDeletedEvent : ItemDeletedEvent { }
    public class CompanyDeletedEvent : ItemDeletedEvent { }
    public class DepartmentDeletedEvent : ItemDeletedEvent { }
    public class ContactDeletedEvent : ItemDeletedEvent { }
}

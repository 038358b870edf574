// Stands in for one table of the management server: the items of one kind, kept in their newest public-API form.
using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Acmp.PublicApi.Data;
using Garmedor.Acmp.PublicApi.Messages;

namespace AcmpServer
{
    /// <summary>
    /// Find, save (add or edit, each with its right from 004 RightIds for the data type) and
    /// delete; every change gives the kind and the items new data versions.
    /// </summary>
    public class Catalog<T> where T : class
    {
        private readonly PublicApi api;
        private readonly Type dataType;
        private readonly Func<T, AcmpGuid> getId;
        private readonly Action<T, AcmpGuid> setId;

        /// <param name="kind">the item-kind key of the list (003 AcmpItemKindsService)</param>
        /// <param name="dataType">the 004 type whose rights (RightIds) guard saves and deletes</param>
        public Catalog(PublicApi api, List<T> items, Guid kind, Type dataType, Func<T, AcmpGuid> getId, Action<T, AcmpGuid> setId)
        {
            this.api = api;
            this.dataType = dataType;
            this.getId = getId;
            this.setId = setId;
            Items = items;
            Kind = kind;
        }

        public List<T> Items { get; }

        public Guid Kind { get; }

        public AcmpGuid Version => api.Store.Version(Kind);

        public T Find(AcmpGuid id) => Items.FirstOrDefault(i => PublicApi.Same(getId(i), id));

        public TResponse Get<TResponse>(AcmpGuid id, Func<T, TResponse> answer) where TResponse : PublicApiResponse, new() => Find(id) is T item ? answer(item) : PublicApi.NotFound<TResponse>();

        /// <summary>
        /// complete(item, existing or null) fills what the server keeps or computes itself.
        /// </summary>
        public TResponse Save<TResponse>(SicsSession session, IEnumerable<T> items, Action<T, T> complete = null) where TResponse : PublicApiResponse, new()
        {
            var changes = items.Select(item => (item, existing: Find(getId(item)))).ToList();
            foreach (var (_, existing) in changes)
            {
                api.Demand(session, (existing == null ? Garmedor.Acmp.Data.Constants.RightIds.AddRights : Garmedor.Acmp.Data.Constants.RightIds.EditRights)[dataType]);
            }
            foreach (var (item, existing) in changes)
            {
                setId(item, PublicApi.IdOrNew(getId(item)));
                complete?.Invoke(item, existing);
                var index = Items.IndexOf(existing);
                if (index < 0)
                {
                    Items.Add(item);
                }
                else
                {
                    Items[index] = item;
                }
                api.Store.Changed(getId(item), Kind);
            }
            return new TResponse();
        }

        /// <summary>
        /// All or nothing: an unknown id deletes none.
        /// </summary>
        public TResponse Delete<TResponse>(SicsSession session, IEnumerable<AcmpGuid> ids) where TResponse : PublicApiResponse, new()
        {
            api.Demand(session, Garmedor.Acmp.Data.Constants.RightIds.DeleteRights[dataType]);
            var items = ids.Select(Find).ToList();
            if (items.Contains(null))
            {
                return PublicApi.NotFound<TResponse>();
            }
            foreach (var item in items)
            {
                Items.Remove(item);
                api.Store.Changed(getId(item), Kind);
            }
            return new TResponse();
        }
    }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garmedor.Acmp.App.Models
{
    /// <summary>
    /// One titled group of a grouped list; the list binds the header to Section.
    /// </summary>
    public class CollectionItemGroup<T> : ObservableCollection<T>
    {
        public string Section { get; }

        /// <summary>
        /// Identifies the group when several groups may share a title, e.g. folders of the same name.
        /// </summary>
        public Guid? SectionId { get; }

        public CollectionItemGroup(string section, IEnumerable<T> items) : base(items)
        {
            Section = section;
        }

        public CollectionItemGroup(string section, Guid? sectionId, IEnumerable<T> items) : this(section, items)
        {
            SectionId = sectionId;
        }
    }
}

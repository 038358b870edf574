/*
 * Pairs a name, read through a delegate each time Name is accessed, with an optional curried sort
 * function that Sort applies in the requested direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Garmedor.Acmp.App.Libs.Services
{
    public class SortMethod<T>
    {
        private readonly Func<string> name;
        private readonly Func<IEnumerable<T>, Func<bool, IOrderedEnumerable<T>>> sort;


        public SortMethod(Func<string> name, Func<IEnumerable<T>, Func<bool, IOrderedEnumerable<T>>> sort)
        {
            this.sort = sort;
            this.name = name;
        }


        public string Name => name();


        public IEnumerable<T> Sort(IEnumerable<T> items, bool descending)
        {
            if (sort != null)
            {
                return sort(items)(descending);
            }
            else
            {
                // With no sort function, the items come back unchanged, in their original order.
                return items;
            }
        }
    }
}

/*
 * Carries a selection request: the item being selected for, the page to navigate to with its
 * parameters, and the callbacks to run once a choice is made. Constructors taking Func<AcmpData,
 * Task> handlers fill the single-item list used by Handle. Those taking Func<AcmpData[], Task>
 * fill the multi-item list used by HandleMultiple and add a Multiselect flag to the parameters.
 * Handled fires after the callbacks of either kind finish.
 */
using Garmedor.Acmp.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels.Contexts
{
    public class SelectContext
    {
        private List<Func<AcmpData, Task>> handlers;
        private List<Func<AcmpData[], Task>> multiHandlers;

        public event Action Handled;
        public string NavigationDestination { get; }
        public AcmpData Item { get; }
        public (string, object)[] Parameters { get; internal set; }

        public SelectContext(AcmpData item, string navigationDestination, params Func<AcmpData, Task>[] handlers)
            : this(item, navigationDestination, Array.Empty<(string, object)>(), handlers)
        {

        }

        public SelectContext(AcmpData item, string navigationDestination, params Func<AcmpData[], Task>[] handlers)
            : this(item, navigationDestination, Array.Empty<(string, object)>(), handlers)
        {

        }

        public SelectContext(AcmpData item, string navigationDestination, (string, object)[] parameters, params Func<AcmpData, Task>[] handlers)
        {
            this.handlers = new List<Func<AcmpData, Task>>(handlers ?? throw new ArgumentNullException(nameof(handlers)));
            NavigationDestination = navigationDestination ?? throw new ArgumentNullException(nameof(navigationDestination));
            Parameters = parameters;
            Item = item;
        }

        public SelectContext(AcmpData item, string navigationDestination, (string, object)[] parameters, params Func<AcmpData[], Task>[] handlers)
        {
            // The caller's parameters are copied, not changed, before ("Multiselect", true) is
            // appended. A null parameters array makes the List constructor throw.
            var tmpParams = new List<(string, object)>(parameters);
            tmpParams.Add(("Multiselect", true));

            multiHandlers = new List<Func<AcmpData[], Task>>(handlers ?? throw new ArgumentNullException(nameof(handlers)));
            NavigationDestination = navigationDestination ?? throw new ArgumentNullException(nameof(navigationDestination));
            Parameters = tmpParams.ToArray();
            Item = item;
        }

        public async Task Handle(AcmpData data)
        {
            foreach (var handler in handlers)
            {
                if (handler != null)
                {
                    // Handlers run one after another in registration order, each awaited before
                    // the next, and null entries are skipped.
                    await handler(data).ConfigureAwait(false);
                }
            }
            // Raised once after every handler has completed. If a handler throws, the exception
            // ends the loop and Handled is not raised.
            Handled?.Invoke();
        }

        public async Task HandleMultiple(AcmpData[] data)
        {
            foreach (var handler in multiHandlers)
            {
                if (handler != null)
                {
                    await handler(data).ConfigureAwait(false);
                }
            }
            Handled?.Invoke();
        }
    }
}

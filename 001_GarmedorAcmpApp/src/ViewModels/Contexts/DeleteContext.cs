/*
 * Wraps a required delete action and rejects null at construction, so Handle can invoke it without
 * a check.
 */
using System;

namespace Garmedor.Acmp.App.ViewModels.Contexts
{
    public class DeleteContext
    {
        private readonly Action handler;

        public DeleteContext(Action handler)
        {
            this.handler = handler ?? throw new ArgumentNullException(nameof(handler));
        }

        public void Handle()
        {
            handler();
        }
    }
}

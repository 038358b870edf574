/*
 * One named step of a progress dialog. The action receives the item itself, so it can read the
 * cancellation token and update Progress while it runs. ExecuteAsync stores the token, clears
 * IsFailed, awaits the action and sets IsFailed when the action returns false.
 */
using Prism.Mvvm;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.Models
{
    public class ProgressItem : BindableBase
    {
        private readonly Func<ProgressItem, Task<bool>> action;
        private double progress;
        private bool isFailed;

        public string Title { get; }
        public double Progress
        {
            get => this.progress;
            set => SetProperty(ref this.progress, value);
        }
        public bool IsFailed
        {
            get => this.isFailed;
            private set => SetProperty(ref this.isFailed, value);
        }
        public CancellationToken CancellationToken { get; private set; }

        

        public ProgressItem(string title, Func<ProgressItem, Task<bool>> action)
        {
            this.Title = title;
            this.action = action;
        }

        public async Task<bool> ExecuteAsync(CancellationToken cancellationToken)
        {
            this.CancellationToken = cancellationToken;
            this.IsFailed = false;
            // If the action throws, IsFailed stays false and the exception reaches the caller.
            var result = await this.action(this).ConfigureAwait(false);
            this.IsFailed = !result;
            return result;
        }
    }
}

/*
 * Turns a publish call into a blocking request/response exchange. It registers a handler on the
 * dispatcher under the request's Id, then calls the supplied publish delegate, then blocks until
 * the handler signals, the token is cancelled or the timeout passes. Timeout and cancellation
 * surface as exceptions rather than a null result.
 */
using Garmedor.Sis.Sics.Interfaces.Dispatcher;
using Garmedor.Sis.Sics.Interfaces.Interfaces;
using Garmedor.Sis.Sics.Interfaces.Messages;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Garmedor.Sis.Sics.Interfaces.Clients
{
    /// <summary>
    /// Provides stuff that is confirmed needed / useful from external manner
    /// </summary>
    public static class SicsClientLogic
    {
        public static ISicsMessage PublishAndAwaitAnswer(MessageDispatcher messageDispatcher, Func<ISicsMessage, ISicsMessage> publish, ISicsMessage request, int timeout, CancellationToken cancellationToken)
        {
            if (messageDispatcher == null)
            {
                throw new ArgumentNullException("messageDispatcher");
            }

            if (publish == null)
            {
                throw new ArgumentNullException("publish");
            }

            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            MsgCommand_Publish response;

            using (var wait = new ManualResetEventSlim())
            {
                response = null;

                // Registered before publishing so that a reply arriving straight away still finds
                // its handler; the handler stores the reply, cast to MsgCommand_Publish, before
                // setting the event.
                messageDispatcher.RegisterCommand(request.Id, (sicsMessage) =>
                {
                    response = (MsgCommand_Publish)sicsMessage;
                    wait.Set();
                }, true);

                publish(request);

                // WaitAny returns 0 for the reply and 1 for cancellation; if both are already
                // signalled, the lower index wins, so the reply is preferred. A timeout of -1
                // waits without limit.
                int index = WaitHandle.WaitAny(new WaitHandle[] { wait.WaitHandle, cancellationToken.WaitHandle }, timeout);
                if (index == WaitHandle.WaitTimeout)
                {
                    throw new TimeoutException(string.Format("Timeout ({0} ms) occured in {1}.{2}", timeout, nameof(SicsClientLogic), nameof(PublishAndAwaitAnswer)));
                }

                if(index == 1)
                {
                   throw new TaskCanceledException($"PublishAndAwaitAnswer task was cancelled in {nameof(SicsClientLogic)}.{nameof(PublishAndAwaitAnswer)}");
                }

                return response;
            }
        }
    }
}

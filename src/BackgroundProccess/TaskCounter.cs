/*
 * Runs an endless counter on a thread-pool task and every 250 ms publishes the current count as
 * text in a TickedMessage. The message is sent through MessagingCenter on the main thread. The
 * loop runs until the token passed to RunCounter is cancelled. The other three classes here are
 * empty and hold no data.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace ValdeDor.BackgroundProccess
{
    public class CancelledMessage
    {
    }

    public class StartLongRunningTaskMessage
    {
    }

    public class StopLongRunningTaskMessage
    {
    }

    public class TickedMessage
    {
        public string Message { get; set; }
    }

    public class TaskCounter
    {
        public async Task RunCounter(CancellationToken token)
        {
            await Task.Run(async () =>
            {
                for (long i = 0; i < Int64.MaxValue; i++)
                {
                    // Cancellation is checked only at the start of each pass, so it can take up to
                    // one 250 ms delay to notice. The throw ends the returned task as cancelled.
                    token.ThrowIfCancellationRequested();

                    await Task.Delay(250);

                    var message = new TickedMessage
                    {
                        Message = i.ToString()
                    };

                    // The send is moved to the UI thread, so subscribers under "TickedMessage" can
                    // touch views.
                    Device.BeginInvokeOnMainThread(
                        () => MessagingCenter.Send(message, "TickedMessage")
                    );
                }
            }, token);
        }
    }
}

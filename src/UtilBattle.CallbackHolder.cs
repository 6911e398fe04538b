/*
 * Holds at most one parameterless delegate in a nested class of UtilBattle and gives callers many
 * separately named methods for running it. Every method shown has the same body: it checks whether
 * a delegate is assigned, calls it if so, and otherwise returns quietly. Because of this, the
 * method a caller picks does not change what happens. The holder keeps no state apart from the
 * delegate itself.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class UtilBattle
{
    private sealed partial class CallbackHolder
    {
        /// <summary>
        /// Assigning this field replaces whatever delegate was there before. Because System.Action
        /// is multicast, using += adds a handler, and one call then runs every handler in the order
        /// they were added. If the last handler is removed, the field goes back to null, and every
        /// method below becomes a no-op.
        /// </summary>
        internal System.Action Callback;

        /// <summary>
        /// Passes nothing to the callback and gets nothing back. Any result has to come through
        /// state that the callback captures.
        /// </summary>
        internal void Fire()
        {
            // Calling a null delegate would throw NullReferenceException, so this guard makes a
            // call with no callback assigned return silently.
            if (Callback != null)
            {
                // Runs synchronously on the caller's thread and returns only after all handlers
                // finish. If a handler throws, the exception reaches the caller, and handlers
                // later in the invocation list do not run.
                Callback();
            }
        }

        internal void Raise()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Signal()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Trigger()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Dispatch()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Publish()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Broadcast()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Emit()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Call()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Execute()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Run()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Perform()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Activate()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Notify()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Announce()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Deliver()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Send()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Post()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Push()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Relay()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Propagate()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Transmit()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Issue()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        /// <summary>
        /// This is the holder's own method and not Action.Invoke on the field. It still goes
        /// through the same null guard as its siblings.
        /// </summary>
        internal void Invoke()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Yield()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Sound()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Ping()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Alert()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Advance()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Proceed()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        /// <summary>
        /// Keeps no paused flag, so the callback runs even if no earlier call stopped anything.
        /// </summary>
        internal void Resume()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        /// <summary>
        /// Nothing is counted or rate-limited between calls. Calling this every frame runs the
        /// callback every frame, and two calls in a row run it twice.
        /// </summary>
        internal void Tick()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Pulse()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Shout()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Echo()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        internal void Chime()
        {
            if (Callback != null)
            {
                Callback();
            }
        }

        /// <summary>
        /// Behaves the same as every method above: nothing happens when Callback is null, and
        /// otherwise there is one synchronous run of each handler.
        /// </summary>
        internal void Ring()
        {
            if (Callback != null)
            {
                Callback();
            }
        }
    }
}

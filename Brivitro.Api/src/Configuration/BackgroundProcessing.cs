using System;

namespace Brivitro.Api.Configuration
{
    /// <summary>
    /// Process-wide single-slot flag. Start claims the slot and Stop releases it, so at most one
    /// job runs at a time in this process.
    /// </summary>
    public class BackgroundProcessing
    {
        /// <summary>
        /// The private constructor means this is the only instance, so every caller shares one
        /// flag.
        /// </summary>
        public static readonly BackgroundProcessing Instance = new BackgroundProcessing();
        private bool Active;

        BackgroundProcessing()
        {
            Active = false;
        }

        /// <summary>
        /// Checks if there is any job processing.
        /// </summary>
        /// <returns><see cref="bool"/>.</returns>
        public bool IsProcessing()
        {
            // All three methods lock the same object, so a read never sees a half-finished Start
            // or Stop.
            lock (Instance)
            {
                return Active;
            }
        }

        /// <summary>
        /// Starts job processing.
        /// </summary>
        /// <exception cref="Exception">It's not possible to start job processing because other job is processing.</exception>
        public void Start()
        {
            // Checking and setting inside one lock keeps two callers from both seeing false and
            // both starting. Callers must pair this with Stop, or the slot stays taken until
            // restart.
            lock (Instance)
            {
                if (this.Active)
                    throw new Exception("Cannot start background processing, because other job is active.");

                this.Active = true;
            }
        }

        /// <summary>
        /// Stops job processing.
        /// </summary>
        /// <exception cref="Exception">It's not possible to stop job processing because any job isn't processing.</exception>
        public void Stop()
        {
            lock (Instance)
            {
                if(!Active)
                    throw new Exception("Cannot stop background processing, because any job isn't active.");

                this.Active = false;
            }
        }
    }
}

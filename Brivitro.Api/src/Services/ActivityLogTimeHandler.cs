/*
 * Measures how long an activity takes. The constructor stamps the UTC event time, Start and Stop
 * drive a single stopwatch, and ElapsedMilliseconds reads it at any point. Start does not read the
 * request it is given.
 */
using Microsoft.AspNetCore.Http;
using System;
using System.Diagnostics;

namespace Brivitro.Api.Services
{
    public interface IActivityLogTimeHandler
    {
        DateTime EventDate { get; }

        void Start(HttpRequest request);
        void Stop();

        long ElapsedMilliseconds();
    }

    public class ActivityLogTimeHandler : IActivityLogTimeHandler
    {
        public DateTime EventDate { get; }

        readonly Stopwatch watch = new Stopwatch();

        public ActivityLogTimeHandler()
        {
            // Set at construction, so EventDate is when the handler was created, not when Start
            // ran.
            EventDate = DateTime.UtcNow;
        }

        public void Start(HttpRequest request)
        {
            watch.Start();
        }

        public void Stop()
        {
            watch.Stop();
        }
        
        public long ElapsedMilliseconds()
        {
            return watch.ElapsedMilliseconds;
        }
    }
}

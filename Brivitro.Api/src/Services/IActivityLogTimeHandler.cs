/*
 * Contract for timing a request from Start to Stop, with the duration reported in milliseconds.
 */
using System;
using Microsoft.AspNetCore.Http;

namespace Brivitro.Api.Services
{
    public interface IActivityLogTimeHandler
    {
        DateTime EventDate { get; }
        void Start(HttpRequest request);
        void Stop();
        long ElapsedMilliseconds();
    }
}

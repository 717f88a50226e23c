/*
 * Listens for raw HTTP requests. Start binds a TcpListener on all interfaces and runs a background
 * loop. The loop accepts one client at a time, reads what it sent as ASCII, parses only the
 * request line, raises RequestReceived with a Request (or an empty BadRequest), and closes the
 * connection without writing anything back. The Wait methods attach temporary handlers to that
 * event and return when a matching request arrives, the timeout passes, or the loop task ends.
 * Stop cancels the shared token and waits for the loop to stop the listener, so Start must run
 * before any Wait method or Stop.
 */
using Brivitro.Web.Installer.Exceptions;
using Brivitro.Web.Installer.Tools;
using Microsoft.VisualStudio.Threading;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Services
{
    public class MicroTcpListener
    {
        private Task task;
        private TcpListener listener;
        private CancellationTokenSource cancellation;

        /// <summary>
        /// Only the Running status counts, so a finished loop lets Start be called again, and so
        /// does a task still waiting to be scheduled.
        /// </summary>
        public bool IsRunning => task?.Status == TaskStatus.Running;
        public int Port { get; private set; }

        public event EventHandler<Request> RequestReceived;

        public void Start(int port)
        {
            if (IsRunning) {
                var e = new TcpEndpointException("The TCP listener is already running. Stop it before starting a new one.");
                LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
                throw e;
            }
            Port = port;
            cancellation = new CancellationTokenSource();
            try
            {
                listener = new TcpListener(IPAddress.Any, Port);
                listener.Start();
                // The token passed to Task.Run only keeps a task that has not started from
                // running; the loop ends by checking cancellation itself.
                task = Task.Run(() => HandleIncomingRequests(), cancellation.Token);
            }
            catch(SocketException e) {
                LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
                throw new TcpEndpointException(e.Message, e);
            }
        }

        private void HandleIncomingRequests()
        {
            // Checking Pending instead of blocking in AcceptTcpClient lets a cancellation be
            // noticed within about a second even when no client connects.
            while (!cancellation.IsCancellationRequested)
            {
                if(!listener.Pending()) {
                    // Waits a second or until stopped; the task field may not be assigned yet when this loop starts.
                    cancellation.Token.WaitHandle.WaitOne(1000);
                    continue;
                }

                // Pending was true, so this accept does not wait for a connection.
                var client = listener.AcceptTcpClient();
                var httpRequest = new StringBuilder();
                using(var stream = client.GetStream())
                {
                    var readBuffer = new byte[1024];
                    int numberOfBytesRead = 0;
                    // A client that sends nothing within a second is taken as a bad request, so it
                    // cannot hold this single loop, and Stop, forever.
                    if (client.Client.Poll(1000000, SelectMode.SelectRead))
                    {
                        do
                        {
                            // Reads in 1024-byte chunks until nothing more is buffered; later only
                            // the first line is used.
                            numberOfBytesRead = stream.Read(readBuffer, 0, readBuffer.Length);
                            httpRequest.AppendFormat("{0}", Encoding.ASCII.GetString(readBuffer, 0, numberOfBytesRead));
                        }
                        while (stream.DataAvailable);
                    }
                }

                // On Windows, where NewLine is CRLF, "GET /index.html HTTP/1.1\r\nHost: x\r\n\r\n"
                // becomes ["GET /index.html HTTP/1.1", "Host: x"]; a read of zero bytes gives an
                // empty array.
                var request = httpRequest.ToString().Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                var requestLineRegex = new Regex(@"^(?<method>[A-Z]+) (?<url>.*) (?<protocol>HTTP/.*)$");
                // A URL may contain spaces, because the greedy url group stops only before the
                // last " HTTP/": "GET /a b HTTP/1.1" gives url "/a b".
                var requestLine = requestLineRegex.Match(request.Length > 0 ? request[0] ?? "" : "");

                // Handlers run on the loop thread before client.Close, so a slow subscriber delays
                // every later accept.
                if (requestLine.Success && requestLine.Groups.Count == 4)
                    RequestReceived?.Invoke(
                        this, 
                        new Request(
                            requestLine.Groups["method"].Value, 
                            requestLine.Groups["url"].Value, 
                            requestLine.Groups["protocol"].Value
                            )
                        );
                else
                    RequestReceived?.Invoke(this, Request.BadRequest);

                client.Close();
            }
            // The loop stops the listener itself, so the port is released before Stop's task.Wait
            // returns.
            listener.Stop();
        }

        /// <summary>
        /// Sends a dummy GET request to listener.
        /// Close listener too early can result in race condition.
        /// That's why it's intended to be used before shutting down listener.
        /// </summary>
        public static async Task SendProbeAsync(string host, string url = "index.html", int port = 80)
        {
            using (var client = new HttpClient())
            {
                try
                {
                    await client.GetAsync($"http://{host}:{port}/{url}");
                }
                catch (Exception e)
                {
                    LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
                }
            }
        }

        /// <summary>
        /// Returns the first request raised after subscribing, BadRequest included, or null on
        /// timeout or when the loop task ends; requests that arrive before the handler is attached
        /// are not seen.
        /// </summary>
        public async Task<Request> WaitUntilRequestAsync(int timeout = 5000)
        {
            var canContinue = new AsyncAutoResetEvent();
            Request response = null;
            EventHandler<Request> handler = (s, request) =>
            {
                response = request;
                canContinue.Set();
            };
            RequestReceived += handler;
            await Task.WhenAny(task, canContinue.WaitAsync(), Task.Delay(timeout));
            RequestReceived -= handler;
            return response;
        }
        
        /// <summary>
        /// The method is compared with the upper-cased request method, so it should be passed in
        /// upper case. For BadRequest, Method is null, the comparison fails, and Url is never read.
        /// </summary>
        public async Task<Request> WaitConditionalUntilRequestAsync(string method, string urlPart, int timeout = 5000)
        {
            var canContinue = new AsyncAutoResetEvent();
            Request response = null;
            EventHandler<Request> handler = (s, request) =>
            {
                if (request.Method?.ToUpper() == method && request.Url.Contains(urlPart))
                {
                    response = request;
                    canContinue.Set();
                }
            };
            RequestReceived += handler;
            await Task.WhenAny(task, canContinue.WaitAsync(), Task.Delay(timeout));
            RequestReceived -= handler;
            return response;
        }
        
        /// <summary>
        /// Collects every request, bad ones included, for the whole timeout, and returns early only
        /// if the loop task ends; the list is filled from the loop thread.
        /// </summary>
        public async Task<IList<Request>> WaitUntilTimeoutAsync(int timeout = 5000)
        {
            var responses = new List<Request>();
            EventHandler<Request> handler = (s, request) => responses.Add(request);
            RequestReceived += handler;
            await Task.WhenAny(task, Task.Delay(timeout));
            RequestReceived -= handler;
            return responses;
        }

        public void Stop()
        {
            cancellation.Cancel();
            task.Wait();
        }

        /// <summary>
        /// Holds the three request-line parts as raw text; BadRequest builds a new instance on each
        /// access, with all three properties null.
        /// </summary>
        public class Request
        {
            public string Method { get; private set; }
            public string Url { get; private set; }
            public string Protocol { get; private set; }

            private Request() { }

            public Request(string method, string url, string protocol)
            {
                Method = method;
                Url = url;
                Protocol = protocol;
            }

            public static Request BadRequest => new Request();
        }
    }
}

/*
 * These tests run CorreosHelper2.Tracking and the assembly's entry point against an in-process
 * HTTP listener that stands in for the tracking service, found through the CORREOS_TRACKING_URL
 * variable. Each test gives a TrackingServer a JSON body for each dato and calls the code under
 * test. It then checks the datos the server received, in order, and the Carta_Porte_Estado records
 * appended to the caller's list. Where the code prints instead of throwing, Console output is
 * captured.
 */
using Classes;
using Integration.Fornecedores.Correos2;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Xunit;

// The tests point the process-wide CORREOS_TRACKING_URL and Console.Out at themselves.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Integration.Fornecedores.Correos2.Tests
{
    public class TrackingTests
    {
        /// <summary>
        /// Listens on 127.0.0.1 in place of the tracking service and answers each request with the
        /// body given for its dato (an empty body for any other).
        /// </summary>
        sealed class TrackingServer : IDisposable
        {
            readonly HttpListener listener = new HttpListener();
            public readonly List<string> Datos = new List<string>();

            public TrackingServer(Dictionary<string, string> answers)
            {
                // Binding port 0 makes the OS choose a free port, and stopping the probe releases
                // it so the HttpListener can take it.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                listener.Prefixes.Add($"http://127.0.0.1:{port}/");
                listener.Start();
                // The path is appended to the URL, but the prefix covers the whole root, so any
                // request path reaches this listener.
                Environment.SetEnvironmentVariable("CORREOS_TRACKING_URL", $"http://127.0.0.1:{port}/seguimientoEnvio");
                // Requests are served one at a time on a background task, so Datos keeps the order
                // in which they arrive.
                Task.Run(() =>
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext context;
                        // GetContext throws once Dispose closes the listener, and that exception
                        // ends the loop.
                        try { context = listener.GetContext(); } catch (Exception) { return; }
                        // The request body is parsed as JSON and only its "dato" field is used,
                        // both to log the request and to pick the answer.
                        string dato = (string)JObject.Parse(new StreamReader(context.Request.InputStream).ReadToEnd())["dato"];
                        Datos.Add(dato);
                        // A dato with no entry gets an empty body, which the empty-body test
                        // relies on for B2.
                        byte[] body = Encoding.UTF8.GetBytes(answers.GetValueOrDefault(dato, ""));
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
            }

            public void Dispose()
            {
                listener.Close();
                // Clearing the variable keeps a later test from reaching this closed port.
                Environment.SetEnvironmentVariable("CORREOS_TRACKING_URL", null);
            }
        }

        /// <summary>
        /// Builds a success body: error 0 plus an estadoEnvios array. Each date is ddMMyyyy and
        /// each time is HHmmss, so ("25032024", "143005") must come back as 2024-03-25 14:30:05.
        /// </summary>
        static string Answer(params (string codEstado, string fecha, string hora)[] estados)
        {
            var list = new JArray();
            foreach (var e in estados)
                list.Add(new JObject { ["codEstado"] = e.codEstado, ["fechaEstado"] = e.fecha, ["horaEstado"] = e.hora });
            return new JObject { ["error"] = 0, ["estadoEnvios"] = list }.ToString();
        }

        static string CaptureConsole(Action action)
        {
            var saved = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            // Console.Out is restored in finally, so a throwing action cannot leave later tests
            // writing into this writer.
            try { action(); } finally { Console.SetOut(saved); }
            return output.ToString();
        }

        [Fact]
        public void Tracking_AppendsOneRecordPerStatus_ForEachConsignment()
        {
            using var server = new TrackingServer(new Dictionary<string, string>
            {
                ["A1"] = Answer(("1", "25032024", "143005"), ("4", "26032024", "090000")),
                ["B2"] = Answer(("1", "01042024", "080102"), ("12", "02042024", "235959")),
            });
            var estados = new List<Carta_Porte_Estado>();

            CorreosHelper2.Tracking(new List<string> { "A1", "B2" }, estados);

            // One request per consignment, in list order, and records follow list order and then
            // the order of statuses in each answer.
            Assert.Equal(new[] { "A1", "B2" }, server.Datos);
            Assert.Collection(estados,
                e => Assert.Equal(("A1", new DateTime(2024, 3, 25, 14, 30, 5), "1"), (e.Carta_Porte, e.Data, e.Estado)),
                e => Assert.Equal(("A1", new DateTime(2024, 3, 26, 9, 0, 0), "4"), (e.Carta_Porte, e.Data, e.Estado)),
                e => Assert.Equal(("B2", new DateTime(2024, 4, 1, 8, 1, 2), "1"), (e.Carta_Porte, e.Data, e.Estado)),
                e => Assert.Equal(("B2", new DateTime(2024, 4, 2, 23, 59, 59), "12"), (e.Carta_Porte, e.Data, e.Estado)));
        }

        [Fact]
        public void Main_PrintsTheBodyAnsweredForItsConsignment()
        {
            string body = Answer(("1", "25032024", "143005"));
            using var server = new TrackingServer(new Dictionary<string, string> { ["6330005498665960"] = body });

            // Runs the entry point with no arguments and expects it to track consignment
            // 6330005498665960 and print the body it receives.
            string output = CaptureConsole(() =>
                typeof(CorreosHelper2).Assembly.EntryPoint.Invoke(null, new object[] { new string[0] }));

            Assert.Contains(body, output);
        }

        [Fact]
        public void Tracking_RefusedAnswer_PrintsMessageAndAddsNothing_NextConsignmentStillTracked()
        {
            using var server = new TrackingServer(new Dictionary<string, string>
            {
                ["A1"] = new JObject { ["error"] = 1, ["mensajeError"] = "Envio A1 inexistente" }.ToString(),
                ["B2"] = Answer(("1", "25032024", "143005")),
            });
            var estados = new List<Carta_Porte_Estado>();

            // A1's refusal (error 1) must print its mensajeError and add nothing, and it must not
            // stop B2 from being tracked.
            string output = CaptureConsole(() => CorreosHelper2.Tracking(new List<string> { "A1", "B2" }, estados));

            Assert.Contains("Envio A1 inexistente", output);
            Assert.Equal("B2", Assert.Single(estados).Carta_Porte);
        }

        [Fact]
        public void Tracking_UnparsableDate_KeepsEarlierRecordsAndSkipsRestOfConsignment()
        {
            using var server = new TrackingServer(new Dictionary<string, string>
            {
                ["A1"] = Answer(("1", "25032024", "143005"), ("4", "2024-03-26", "0900"), ("12", "27032024", "100000")),
                ["B2"] = Answer(("1", "01042024", "080102")),
            });
            var estados = new List<Carta_Porte_Estado>();

            // A1's second status has a date in another format. A1 keeps only its first record, and
            // even the valid third status is dropped, while B2 is still tracked.
            CaptureConsole(() => CorreosHelper2.Tracking(new List<string> { "A1", "B2" }, estados));

            Assert.Equal(new[] { ("A1", "1"), ("B2", "1") }, estados.ConvertAll(e => (e.Carta_Porte, e.Estado)));
        }

        [Fact]
        public void Tracking_NoStatusesOrEmptyBody_AddsNothingAndThrowsNothing()
        {
            using var server = new TrackingServer(new Dictionary<string, string> { ["A1"] = "{\"error\":0}" });
            var estados = new List<Carta_Porte_Estado>();

            // A1 answers with no estadoEnvios and B2 gets an empty body; both are still requested,
            // and neither may throw or add records.
            CaptureConsole(() => CorreosHelper2.Tracking(new List<string> { "A1", "B2" }, estados));

            Assert.Equal(new[] { "A1", "B2" }, server.Datos);
            Assert.Empty(estados);
        }

        [Fact]
        public void Tracking_EmptyList_SendsNoRequest()
        {
            using var server = new TrackingServer(new Dictionary<string, string>());
            var estados = new List<Carta_Porte_Estado>();

            // An empty list must send no request at all.
            CorreosHelper2.Tracking(new List<string>(), estados);

            Assert.Empty(server.Datos);
            Assert.Empty(estados);
        }
    }
}

/*
 * Looks up the status history of each shipment number through a JSON tracking web service and
 * turns each returned state into a Carta_Porte_Estado row. For each number a request object is
 * serialized, posted with basic authentication, and the reply is deserialized into
 * ResponseSeguimientoEnvio. Results go into a list the caller passes in and owns, and errors are
 * printed to the console rather than thrown. Program holds a console entry point that runs one
 * fixed lookup and prints the raw reply body.
 */
using Classes;
using Integration.Fornecedores.Correos2.Helpers;
using Integration.Fornecedores.Correos2.Structures;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Integration.Fornecedores.Correos2
{
    public class CorreosHelper2
    {
        /// <summary>
        /// Appends to Estados and returns nothing, so callers read results from the list they
        /// passed. Numbers are processed one after another, and a failure on one number does not
        /// stop the rest because the try block sits inside the per-number lambda.
        /// </summary>
        public static void Tracking(List<string> CPs, List<Carta_Porte_Estado> Estados)
        {
            CPs.ForEach(cp =>
            {
                RequestSeguimientoEnvio request = new RequestSeguimientoEnvio();
                request.codigoCliente = "YOUR_CLIENT_CODE";
                request.dato = cp;
                request.idioma = "PT";

                var model = JsonConvert.SerializeObject(request);
                try
                {
                    using var client = new RestClient(Helper.TrackingURL());
                    client.Authenticator = new HttpBasicAuthenticator("YOUR_USERNAME", "YOUR_PASSWORD");

                    var clientRequest = new RestRequest(Helper.TrackingURL(), Method.Post);
                    clientRequest.RequestFormat = DataFormat.Json;
                    clientRequest.AddHeader("Content-Type", "application/json");
                    clientRequest.AddBody(model);

                    RestResponse resp = client.Execute(clientRequest);

                    // An empty body makes this line throw, which lands in the catch below and only
                    // prints the message.
                    var des = JsonConvert.DeserializeObject<ResponseSeguimientoEnvio>(resp.Content.ToString());

                    // A reply without an error key also deserializes to 0 and so takes this
                    // branch.
                    if (des.error == 0)
                    {
                        for (int i = 0; i < des.estadoEnvios.Count(); i++)
                        {
                            // The day and time strings are joined and must be exactly 8 and 6
                            // digits: "25032024" plus "143005" gives 25 March 2024 14:30:05. A
                            // malformed pair throws into the outer catch, which drops that
                            // shipment's later states but keeps those already added.
                            var data = DateTime.ParseExact(des.estadoEnvios[i].fechaEstado + des.estadoEnvios[i].horaEstado, "ddMMyyyyHHmmss",
                                                               CultureInfo.InvariantCulture);
                            Carta_Porte_Estado cpe = new Carta_Porte_Estado();
                            cpe.Carta_Porte = cp;
                            cpe.Data = data;
                            cpe.Estado = des.estadoEnvios[i].codEstado;

                            Estados.Add(cpe);
                        }

                    }
                    else
                    {
                        Console.WriteLine(des.mensajeError);
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

            });
        }

    }

    class Program
    {
        static void Main(string[] args)
        {
            Tracking();

        }

        public static void Tracking()
        {
            try
            {
                Console.WriteLine("Teste");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            var CPs = new List<string>();
            CPs.Add("6330005498665960");
            // Builds the same request as CorreosHelper2.Tracking for one fixed number, but the
            // reply is printed and read into a local list instead of being collected.
            CPs.ForEach(cp =>
            {
                RequestSeguimientoEnvio request = new RequestSeguimientoEnvio();
                request.codigoCliente = "YOUR_CLIENT_CODE";
                request.dato = cp;
                request.idioma = "PT";

                var model = JsonConvert.SerializeObject(request);
                try
                {
                    using var client = new RestClient(Helper.BookingURL());
                    client.Authenticator = new HttpBasicAuthenticator("YOUR_USERNAME", "YOUR_PASSWORD");

                    var clientRequest = new RestRequest(Helper.TrackingURL(), Method.Post);
                    clientRequest.RequestFormat = DataFormat.Json;
                    clientRequest.AddHeader("Content-Type", "application/json");
                    clientRequest.AddBody(model);

                    RestResponse resp = client.Execute(clientRequest);

                    Console.WriteLine(resp.Content.ToString());

                    var desarializa = JsonConvert.DeserializeObject<ResponseSeguimientoEnvio>(resp.Content.ToString());
                    List<Estado_Envios> objectList = desarializa.estadoEnvios;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }

            });
        }

    }
}

using Classes;
using Integration.Fornecedores.Correos2.Structures;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Authenticators;


namespace Integration.Fornecedores.Correos2.Helpers
{
    public class Helper
    {
        /// <summary>
        /// Stored credentials and client code; the calls in CorreosHelper2 repeat these values
        /// inline rather than reading them from here.
        /// </summary>
        public static string Username()
        {
            return "YOUR_USERNAME";
        }

        public static string Password()
        {
            return "YOUR_PASSWORD";
        }

        public static string Codigo_Remetente()
        {
            return "YOUR_CLIENT_CODE";
        }

        /// <summary>
        /// Also passed whole as the request resource, so this value is the address actually used;
        /// the environment variable CORREOS_TRACKING_URL takes its place when set.
        /// </summary>
        public static string TrackingURL()
        {
            return System.Environment.GetEnvironmentVariable("CORREOS_TRACKING_URL") ?? "https://www.cexpr.es/wspsc/apiRestSeguimientoEnviosk8s/json/seguimientoEnvio";
        }

        public static string BookingURL()
        {
            return "https://www.cexpr.es/wsps/apiRestGrabacionEnviok8s/json/grabacionEnvio";
        }
    }

}

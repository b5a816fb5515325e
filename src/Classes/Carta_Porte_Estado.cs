using System;

namespace Classes
{
    /// <summary>
    /// One status of a consignment as CorreosHelper2.Tracking records it.
    /// </summary>
    public class Carta_Porte_Estado
    {
        public string Carta_Porte { get; set; }
        public DateTime Data { get; set; }
        public string Estado { get; set; }
    }
}

/*
 * Plain data classes that Newtonsoft maps to and from the JSON bodies of the shipment web service,
 * so each property name is the JSON key as written. RequestSeguimientoEnvio is what the tracking
 * call sends and ResponseSeguimientoEnvio what it reads back, with Estado_Envios holding each
 * state row. RequestEnvioNormal and ResponseEnvioNormal describe a shipment record and its reply,
 * and share Bultos for the package list. Nearly every value is a string, including weights, sizes,
 * counts and dates, so any number formatting is left to the code that fills them.
 */
using System.Collections.Generic;

namespace Integration.Fornecedores.Correos2.Structures
{
    /// <summary>
    /// Fields come in matching sets ending in Rte and Dest, plus an Otrs set for contact details
    /// only. With default serializer settings every unset property is still written, as JSON null.
    /// </summary>
    public class RequestEnvioNormal
    {

        public string solicitante { get; set; }
        public string canalEntrada { get; set; }
        public string numEnvio { get; set; }
        /// <summary>
        /// The @ prefix only lets the C# keyword be used as a name, so the JSON key is plain "ref".
        /// </summary>
        public string @ref { get; set; }
        public string refCliente { get; set; }
        public string fecha { get; set; }
        public string codRte { get; set; }
        public string nomRte { get; set; }
        public string nifRte { get; set; }
        public string dirRte { get; set; }
        public string pobRte { get; set; }
        public string codPosNacRte { get; set; }
        public string paisISORte { get; set; }
        public string codPosIntRte { get; set; }
        public string contacRte { get; set; }
        public string telefRte { get; set; }
        public string emailRte { get; set; }
        public string codDest { get; set; }
        public string nomDest { get; set; }
        public string nifDest { get; set; }
        public string dirDest { get; set; }
        public string pobDest { get; set; }
        public string codPosNacDest { get; set; }
        public string paisISODest { get; set; }
        public string codPosIntDest { get; set; }
        public string contacDest { get; set; }
        public string telefDest { get; set; }
        public string emailDest { get; set; }
        public string contacOtrs { get; set; }
        public string telefOtrs { get; set; }
        public string emailOtrs { get; set; }
        public string observac { get; set; }
        public string numBultos { get; set; }
        public string kilos { get; set; }
        public string volumen { get; set; }
        public string alto { get; set; }
        public string largo { get; set; }
        public string ancho { get; set; }
        public string producto { get; set; }
        public string portes { get; set; }
        public string reembolso { get; set; }
        public string entrSabado { get; set; }
        public string seguro { get; set; }
        public string numEnvioVuelta { get; set; }
        /// <summary>
        /// Holds one Bultos entry per package. The same Bultos type is used in
        /// ResponseEnvioNormal.listaBultos, so a change to its fields affects both request and
        /// reply.
        /// </summary>
        public List<Bultos> listaBultos { get; set; }
        public string codDirecDestino { get; set; }
        public string password { get; set; }
        public List<InformacionAdicional> listaInformacionAdicional { get; set; }
    }

    /// <summary>
    /// Pairs a tipoEtiqueta value with an etiquetaPDF string; both are carried as plain text with
    /// no parsing here.
    /// </summary>
    public class InformacionAdicional
    {
        public string tipoEtiqueta { get; set; }
        public string etiquetaPDF { get; set; }
    }

    public class Bultos
    {
        public string alto { get; set; }
        public string ancho { get; set; }
        public string codBultoCli { get; set; }
        public string codUnico { get; set; }
        public string descripcion { get; set; }
        public string kilos { get; set; }
        public string largo { get; set; }
        public string observaciones { get; set; }
        public string orden { get; set; }
        public string referencia { get; set; }
        public string volumen { get; set; }
    }

    /// <summary>
    /// Sent by the tracking calls with codigoCliente, the shipment number in dato and idioma set to
    /// "PT"; its three names are the exact keys in the posted JSON.
    /// </summary>
    public class RequestSeguimientoEnvio
    {
        public string codigoCliente { get; set; }
        public string dato { get; set; }
        public string idioma { get; set; }
    }



    /// <summary>
    /// Reply shape for a shipment record request; unlike ResponseSeguimientoEnvio it carries its
    /// status as a string codigoRetorno rather than an integer.
    /// </summary>
    public class ResponseEnvioNormal
    {

        public string codigoRetorno { get; set; }
        public string mensajeRetorno { get; set; }
        public string datosResultado { get; set; }
        public List<Bultos> listaBultos { get; set; }
        public List<list_etiqueta> etiqueta { get; set; }
        public string numRecogida { get; set; }
        public string fechaRecogida { get; set; }
        public string horaRecogidaDesde { get; set; }
        public string horaRecogidaHasta { get; set; }
        public string direccionRecogida { get; set; }
        public string poblacionRecogida { get; set; }
    }

    /// <summary>
    /// Wraps a single etiqueta1 string so that etiqueta deserializes from a JSON array of objects
    /// with that one key.
    /// </summary>
    public class list_etiqueta
    {
        public string etiqueta1 { get; set; }
    }





    /// <summary>
    /// Tracking reads only error, mensajeError and estadoEnvios from this class. The remaining
    /// fields are filled when present in the reply and left null otherwise.
    /// </summary>
    public class ResponseSeguimientoEnvio
    {
        /// <summary>
        /// Declared as an int, so a reply missing this key deserializes to 0 and is treated as
        /// success by the tracking code.
        /// </summary>
        public int error { get; set; }
        public string mensajeError { get; set; }
        public string resultado { get; set; }
        public string numEnvio { get; set; }
        public string @ref { get; set; }
        public string refCliente { get; set; }
        public string fecha { get; set; }
        public string codRte { get; set; }
        public string nomRte { get; set; }
        public string nifRte { get; set; }
        public string dirRte { get; set; }
        public string pobRte { get; set; }
        public string codPosNacRte { get; set; }
        public string paisISORte { get; set; }
        public string codPosIntRte { get; set; }
        public string contacRte { get; set; }
        public string telefRte { get; set; }
        public string emailRte { get; set; }
        public string codDest { get; set; }
        public string nomDest { get; set; }
        public string nifDest { get; set; }
        public string dirDest { get; set; }
        public string pobDest { get; set; }
        public string codPosNacDest { get; set; }
        public string paisISODest { get; set; }
        public string codPosIntDest { get; set; }
        public string contacDest { get; set; }
        public string telefDest { get; set; }
        public string emailDest { get; set; }
        public string contacOtrs { get; set; }
        public string telefOtrs { get; set; }
        public string emailOtrs { get; set; }
        public string observac { get; set; }
        public string numBultos { get; set; }
        public string kilos { get; set; }
        public string volumen { get; set; }
        public string alto { get; set; }
        public string largo { get; set; }
        public string ancho { get; set; }
        public string producto { get; set; }
        public string portes { get; set; }
        public string reembolso { get; set; }
        public string entrSabado { get; set; }
        public string seguro { get; set; }
        /// <summary>
        /// These single state fields sit beside the estadoEnvios list; the tracking code builds its
        /// rows from the list, not from them.
        /// </summary>
        public string codEstado { get; set; }
        public string descEstado { get; set; }
        public string fechaEstado { get; set; }
        public string horaEstado { get; set; }
        public string codIncEstado { get; set; }
        public string descIncEstado { get; set; }
        /// <summary>
        /// One entry per package, each with its own state fields alongside orden, codUnico and
        /// referencia.
        /// </summary>
        public List<Bulto_Seguimento> bultoSeguimiento { get; set; }

        public List<Estado_Envios> estadoEnvios { get; set; }

    }

    public class Bulto_Seguimento
    {
        public string orden { get; set; }
        public string codUnico { get; set; }
        public string referencia { get; set; }
        public string codEstado { get; set; }
        public string descEstado { get; set; }
        public string fechaEstado { get; set; }
        public string horaEstado { get; set; }
        public string codIncEstado { get; set; }
        public string descIncEstado { get; set; }
    }

    /// <summary>
    /// One state in a shipment's history. fechaEstado must be ddMMyyyy and horaEstado HHmmss,
    /// because CorreosHelper2.Tracking joins them and parses the result with that exact pattern.
    /// </summary>
    public class Estado_Envios
    {
        /// <summary>
        /// Copied as-is into Carta_Porte_Estado.Estado; descEstado and the codIncEstado pair are
        /// not carried over.
        /// </summary>
        public string codEstado { get; set; }
        public string descEstado { get; set; }
        public string fechaEstado { get; set; }
        public string horaEstado { get; set; }
        public string codIncEstado { get; set; }
        public string descIncEstado { get; set; }
    }
}

// Stands in for the backend REST server that clsClienteApi calls: stores what a client uploads with
// /enviar{tabla} and /enviarCatalogo through the library's own save methods (clsCatalogos.guardar,
// clsDocumentos.guardarDocumentos/Desgloses/Detalles/DocumentosCfdi/CortesCaja). Rows that a licence
// counts (companies, users, branches, permissions, terminals, licences) are never created by an
// upload, nor a terminal's MacAdress or NumeroLicencia changed: only the licence routes do that, and
// those refuse here.
using System;
using System.Collections.Generic;
using System.Linq;
using libSelvenix;
using Newtonsoft.Json;

namespace ServidorApi
{
    public class clsGuardarEnvios
    {
        private readonly clsServidorDatos datos;
        private readonly string usuario;

        public clsGuardarEnvios(clsServidorDatos datos, string usuario)
        {
            this.datos = datos;
            this.usuario = usuario;
        }

        public bool guardar(string nombreTabla, string json, bool registrosNuevos)
        {
            string tabla = nombreTabla.ToLower();
            List<string> tablasLicencia = new List<string> { "empresas", "usuarios", "sucursales", "permisos", "terminales", "licencias" };
            if (tabla == "licencias" || (registrosNuevos && tablasLicencia.Contains(tabla)))
                throw new Exception("Licencia no valida en este servidor");
            // A terminal's device and licence change only through the licence routes.
            if (tabla == "terminales" && JsonConvert.DeserializeObject<List<efTerminales>>(json).Any(t =>
                datos.sucursal<efTerminales>(usuario).consultar(t.Id) is efTerminales registrada && (registrada.MacAdress != t.MacAdress || registrada.NumeroLicencia != t.NumeroLicencia)))
                throw new Exception("Licencia no valida en este servidor");

            clsDocumentos<efDocumento> documentos = new clsDocumentos<efDocumento>(datos.conexiones(), datos.sesion(usuario));
            if (tabla == "empresas")
                datos.cuentas<efEmpresas>(usuario).editar(JsonConvert.DeserializeObject<List<efEmpresas>>(json), false);
            else if (tabla == "usuarios")
                datos.cuentas<efUsuarios>(usuario).editar(JsonConvert.DeserializeObject<List<efUsuarios>>(json), false);
            else if (tabla == "catalogossat")
                conRespaldo(registrosNuevos, nuevos =>
                {
                    List<efCatalogosSat> lista = JsonConvert.DeserializeObject<List<efCatalogosSat>>(json);
                    if (nuevos) datos.cuentas<efCatalogosSat>(usuario).agregar(lista);
                    else datos.cuentas<efCatalogosSat>(usuario).actualizar(lista);
                });
            else if (tabla == "documento")
                foreach (var grupo in JsonConvert.DeserializeObject<List<efDocumento>>(json).GroupBy(d => d.NombreTabla))
                    conRespaldo(registrosNuevos, nuevos => documentos.guardarDocumentos(grupo.ToList(), grupo.Key, nuevos, !nuevos));
            else if (tabla.StartsWith("documentocfdi"))
                foreach (var grupo in JsonConvert.DeserializeObject<List<efDocumentoCfdi>>(json).GroupBy(d => d.NombreTabla))
                    conRespaldo(registrosNuevos, nuevos => documentos.guardarDocumentosCfdi(grupo.ToList(), grupo.Key, nuevos, !nuevos));
            else if (tabla.StartsWith("documento"))
                documentos.guardarDocumentos(JsonConvert.DeserializeObject<List<efDocumento>>(json), tabla.Substring("documento".Length), registrosNuevos);
            else if (tabla == "desglose")
                foreach (var grupo in JsonConvert.DeserializeObject<List<efDesglose>>(json).GroupBy(d => d.NombreTabla))
                    conRespaldo(registrosNuevos, nuevos => documentos.guardarDesgloses(grupo.ToList(), grupo.Key, nuevos, !nuevos));
            else if (tabla == "detalle")
                foreach (var grupo in JsonConvert.DeserializeObject<List<efDetalle>>(json).GroupBy(d => d.NombreTabla))
                    conRespaldo(registrosNuevos, nuevos => documentos.guardarDetalles(grupo.ToList(), grupo.Key, nuevos, !nuevos));
            else if (tabla == "cortescaja" || tabla == "cortecaja")
                conRespaldo(registrosNuevos, nuevos => documentos.guardarCortesCaja(JsonConvert.DeserializeObject<List<efCorteCaja>>(json), nuevos));
            else if (tabla.convertir<enumTablaCatalogo>() != null || tabla.convertir<enumTablaSucursal>() != null)
            {
                clsCatalogos<efPermisos> catalogos = new clsCatalogos<efPermisos>(datos.conexiones(), datos.sesion(usuario));
                if (tablasLicencia.Contains(tabla))
                    catalogos.guardar(tabla, json, false);
                else
                    conRespaldo(registrosNuevos, nuevos => catalogos.guardar(tabla, json, nuevos));
            }
            else
                throw new Exception("Tabla no valida: " + nombreTabla);
            return true;
        }

        /// <summary>
        /// Rows sent as new that the server already holds (a resent batch) are saved again as
        /// changes, like the library's own download does (agregar, then actualizar on failure).
        /// </summary>
        private static void conRespaldo(bool registrosNuevos, Action<bool> guardarComo)
        {
            if (!registrosNuevos)
            {
                guardarComo(false);
                return;
            }
            try
            {
                guardarComo(true);
            }
            catch
            {
                guardarComo(false);
            }
        }
    }
}

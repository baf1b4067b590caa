using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_ObjetoImp {
    [System.Xml.Serialization.XmlEnum("01")]
    Item01,
    [System.Xml.Serialization.XmlEnum("02")]
    Item02,
    [System.Xml.Serialization.XmlEnum("03")]
    Item03,
    [System.Xml.Serialization.XmlEnum("04")]
    Item04,
}
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_Pais {
    [System.ComponentModel.Description("MEX-México")]
    [System.Xml.Serialization.XmlEnum("MEX")]
    MEX,
    [System.ComponentModel.Description("USA-Estados Unidos")]
    [System.Xml.Serialization.XmlEnum("USA")]
    USA,
    [System.ComponentModel.Description("CAN-Canadá")]
    [System.Xml.Serialization.XmlEnum("CAN")]
    CAN,
    [System.ComponentModel.Description("ESP-España")]
    [System.Xml.Serialization.XmlEnum("ESP")]
    ESP,
}
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos/CartaPorte")]
public enum c_ParteTransporte {
    PT01,
    PT02,
    PT03,
    PT04,
    PT05,
    PT06,
    PT07,
    PT08,
    PT09,
    PT10,
    PT11,
    PT12,
}
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_Periodicidad {
    [System.ComponentModel.Description("Periodicidad")]
    [System.Xml.Serialization.XmlEnum("")]
    @_,
    [System.ComponentModel.Description("01-Diario")]
    [System.Xml.Serialization.XmlEnum("01")]
    Diario,
    [System.ComponentModel.Description("02-Semanal")]
    [System.Xml.Serialization.XmlEnum("02")]
    Semanal,
    [System.ComponentModel.Description("03-Quincenal")]
    [System.Xml.Serialization.XmlEnum("03")]
    Quincenal,
    [System.ComponentModel.Description("04-Mensual")]
    [System.Xml.Serialization.XmlEnum("04")]
    Mensual,
    [System.ComponentModel.Description("05-Bimensual")]
    [System.Xml.Serialization.XmlEnum("05")]
    Bimensual,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_RegimenFiscal {
    [System.ComponentModel.Description("621-Incorporacion Fiscal")]
    [System.Xml.Serialization.XmlEnum("621")]
    _621,
    [System.ComponentModel.Description("612-Personas Fisicas con Actividades Empresariales y Profesionales")]
    [System.Xml.Serialization.XmlEnum("612")]
    _612,
    [System.ComponentModel.Description("601-General de Ley Personas Morales")]
    [System.Xml.Serialization.XmlEnum("601")]
    _601,
    [System.ComponentModel.Description("603-Personas Morales con Fines no Lucrativos")]
    [System.Xml.Serialization.XmlEnum("603")]
    _603,
    [System.ComponentModel.Description("605-Sueldos y Salarios e Ingresos Asimilados a Salarios")]
    [System.Xml.Serialization.XmlEnum("605")]
    _605,
    [System.ComponentModel.Description("606-Arrendamiento")]
    [System.Xml.Serialization.XmlEnum("606")]
    _606,
    [System.ComponentModel.Description("607-Regimen de Enajenacion o Adquisicion de Bienes")]
    [System.Xml.Serialization.XmlEnum("607")]
    _607,
    [System.ComponentModel.Description("608-Demas ingresos")]
    [System.Xml.Serialization.XmlEnum("608")]
    _608,
    [System.ComponentModel.Description("609-Consolidacion")]
    [System.Xml.Serialization.XmlEnum("609")]
    _609,
    [System.ComponentModel.Description("610-Residentes en el Extranjero sin Establecimiento Permanente en Mexico")]
    [System.Xml.Serialization.XmlEnum("610")]
    _610,
    [System.ComponentModel.Description("611-Ingresos por Dividendos (socios y accionistas)")]
    [System.Xml.Serialization.XmlEnum("611")]
    _611,
    [System.ComponentModel.Description("614-Ingresos por intereses")]
    [System.Xml.Serialization.XmlEnum("614")]
    _614,
    [System.ComponentModel.Description("615-Regimen de los ingresos por obtencion de premios")]
    [System.Xml.Serialization.XmlEnum("615")]
    _615,
    [System.ComponentModel.Description("616-Sin obligaciones fiscales")]
    [System.Xml.Serialization.XmlEnum("616")]
    _616,
    [System.ComponentModel.Description("620-Sociedades Cooperativas de Produccion que optan por diferir sus ingresos")]
    [System.Xml.Serialization.XmlEnum("620")]
    _620,
    [System.ComponentModel.Description("622-Actividades Agricolas, Ganaderas, Silvicolas y Pesqueras")]
    [System.Xml.Serialization.XmlEnum("622")]
    _622,
    [System.ComponentModel.Description("623-Opcional para Grupos de Sociedades")]
    [System.Xml.Serialization.XmlEnum("623")]
    _623,
    [System.ComponentModel.Description("624-Coordinados")]
    [System.Xml.Serialization.XmlEnum("624")]
    _624,
    [System.ComponentModel.Description("625-Régimen de las Actividades Empresariales con ingresos a traves de Plataformas Tecnologicas")]
    [System.Xml.Serialization.XmlEnum("625")]
    _625,
    [System.ComponentModel.Description("626-Regimen Simplificado de Confianza")]
    [System.Xml.Serialization.XmlEnum("626")]
    _626,
    [System.ComponentModel.Description("628-Hidrocarburos")]
    [System.Xml.Serialization.XmlEnum("628")]
    _628,
    [System.ComponentModel.Description("629-De los Regimenes Fiscales Preferentes y de las Empresas Multinacionales")]
    [System.Xml.Serialization.XmlEnum("629")]
    _629,
    [System.ComponentModel.Description("630-Enajenacion de acciones en bolsa de valores")]
    [System.Xml.Serialization.XmlEnum("630")]
    _630,
}
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos/CartaPorte")]
public enum c_SubTipoRem {
    CTR001,
    CTR002,
    CTR003,
    CTR004,
    CTR005,
    CTR006,
    CTR007,
    CTR008,
    CTR009,
    CTR010,
    CTR011,
    CTR012,
    CTR013,
    CTR014,
    CTR015,
    CTR016,
    CTR017,
    CTR018,
    CTR019,
    CTR020,
    CTR021,
    CTR022,
    CTR023,
    CTR024,
    CTR025,
    CTR026,
    CTR027,
    CTR028,
    CTR029,
    CTR030,
    CTR031,
    CTR032,
}
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos/Pagos")]
public enum c_TipoCadenaPago {
    [System.Xml.Serialization.XmlEnum("01")]
    Item01,
}
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos/CartaPorte")]
public enum c_TipoCarro {
    TC01,
    TC02,
    TC03,
    TC04,
    TC05,
    TC06,
    TC07,
    TC08,
    TC09,
    TC10,
    TC11,
}
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_TipoDeComprobante {
    I,
    E,
    T,
    N,
    P,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos/CartaPorte")]
public enum c_TipoDeServicio {
    TS01,
    TS02,
    TS03,
    TS04,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos/CartaPorte")]
public enum c_TipoDeTrafico {
    TT01,
    TT02,
    TT03,
    TT04,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos/CartaPorte")]
public enum c_TipoEmbalaje {
    [System.Xml.Serialization.XmlEnum("1A1")]
    Item1A1,
    [System.Xml.Serialization.XmlEnum("1A2")]
    Item1A2,
    [System.Xml.Serialization.XmlEnum("1B1")]
    Item1B1,
    [System.Xml.Serialization.XmlEnum("1B2")]
    Item1B2,
    [System.Xml.Serialization.XmlEnum("1D")]
    Item1D,
    [System.Xml.Serialization.XmlEnum("1G")]
    Item1G,
    [System.Xml.Serialization.XmlEnum("1H1")]
    Item1H1,
    [System.Xml.Serialization.XmlEnum("1H2")]
    Item1H2,
    [System.Xml.Serialization.XmlEnum("1N1")]
    Item1N1,
    [System.Xml.Serialization.XmlEnum("1N2")]
    Item1N2,
    [System.Xml.Serialization.XmlEnum("3A1")]
    Item3A1,
    [System.Xml.Serialization.XmlEnum("3A2")]
    Item3A2,
    [System.Xml.Serialization.XmlEnum("3B1")]
    Item3B1,
    [System.Xml.Serialization.XmlEnum("3B2")]
    Item3B2,
    [System.Xml.Serialization.XmlEnum("3H1")]
    Item3H1,
    [System.Xml.Serialization.XmlEnum("3H2")]
    Item3H2,
    [System.Xml.Serialization.XmlEnum("4A")]
    Item4A,
    [System.Xml.Serialization.XmlEnum("4B")]
    Item4B,
    [System.Xml.Serialization.XmlEnum("4C1")]
    Item4C1,
    [System.Xml.Serialization.XmlEnum("4C2")]
    Item4C2,
    [System.Xml.Serialization.XmlEnum("4D")]
    Item4D,
    [System.Xml.Serialization.XmlEnum("4F")]
    Item4F,
    [System.Xml.Serialization.XmlEnum("4G")]
    Item4G,
    [System.Xml.Serialization.XmlEnum("4H1")]
    Item4H1,
    [System.Xml.Serialization.XmlEnum("4H2")]
    Item4H2,
    [System.Xml.Serialization.XmlEnum("5H1")]
    Item5H1,
    [System.Xml.Serialization.XmlEnum("5H2")]
    Item5H2,
    [System.Xml.Serialization.XmlEnum("5H3")]
    Item5H3,
    [System.Xml.Serialization.XmlEnum("5H4")]
    Item5H4,
    [System.Xml.Serialization.XmlEnum("5L1")]
    Item5L1,
    [System.Xml.Serialization.XmlEnum("5L2")]
    Item5L2,
    [System.Xml.Serialization.XmlEnum("5L3")]
    Item5L3,
    [System.Xml.Serialization.XmlEnum("5M1")]
    Item5M1,
    [System.Xml.Serialization.XmlEnum("5M2")]
    Item5M2,
    [System.Xml.Serialization.XmlEnum("6HA1")]
    Item6HA1,
    [System.Xml.Serialization.XmlEnum("6HA2")]
    Item6HA2,
    [System.Xml.Serialization.XmlEnum("6HB1")]
    Item6HB1,
    [System.Xml.Serialization.XmlEnum("6HB2")]
    Item6HB2,
    [System.Xml.Serialization.XmlEnum("6HC")]
    Item6HC,
    [System.Xml.Serialization.XmlEnum("6HD1")]
    Item6HD1,
    [System.Xml.Serialization.XmlEnum("6HD2")]
    Item6HD2,
    [System.Xml.Serialization.XmlEnum("6HG1")]
    Item6HG1,
    [System.Xml.Serialization.XmlEnum("6HG2")]
    Item6HG2,
    [System.Xml.Serialization.XmlEnum("6HH1")]
    Item6HH1,
    [System.Xml.Serialization.XmlEnum("6HH2")]
    Item6HH2,
    [System.Xml.Serialization.XmlEnum("6PA1")]
    Item6PA1,
    [System.Xml.Serialization.XmlEnum("6PA2")]
    Item6PA2,
    [System.Xml.Serialization.XmlEnum("6PB1")]
    Item6PB1,
    [System.Xml.Serialization.XmlEnum("6PB2")]
    Item6PB2,
    [System.Xml.Serialization.XmlEnum("6PC")]
    Item6PC,
    [System.Xml.Serialization.XmlEnum("6PD1")]
    Item6PD1,
    [System.Xml.Serialization.XmlEnum("6PD2")]
    Item6PD2,
    [System.Xml.Serialization.XmlEnum("6PG1")]
    Item6PG1,
    [System.Xml.Serialization.XmlEnum("6PG2")]
    Item6PG2,
    [System.Xml.Serialization.XmlEnum("6PH1")]
    Item6PH1,
    [System.Xml.Serialization.XmlEnum("6PH2")]
    Item6PH2,
    [System.Xml.Serialization.XmlEnum("7H1")]
    Item7H1,
    [System.Xml.Serialization.XmlEnum("7L1")]
    Item7L1,
    Z01,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos/CartaPorte")]
public enum c_TipoEstacion {
    [System.Xml.Serialization.XmlEnum("01")]
    Origen,
    [System.Xml.Serialization.XmlEnum("02")]
    PuntoIntermedio,
    [System.Xml.Serialization.XmlEnum("03")]
    DestinoFinal,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_TipoFactor {
    Tasa,
    Cuota,
    Exento,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos/CartaPorte")]
public enum c_TipoPermiso {
    TPAF01,
    TPAF02,
    TPAF03,
    TPAF04,
    TPAF05,
    TPAF06,
    TPAF07,
    TPAF08,
    TPAF09,
    TPAF10,
    TPAF11,
    TPAF12,
    TPAF13,
    TPAF14,
    TPAF15,
    TPAF16,
    TPAF17,
    TPAF18,
    TPAF19,
    TPAF20,
    TPTM01,
    TPTA01,
    TPTA02,
    TPTA03,
    TPTA04,
    TPXX00,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_TipoRelacion {
    [System.Xml.Serialization.XmlEnum("01")]
    Item01,
    [System.Xml.Serialization.XmlEnum("02")]
    Item02,
    [System.Xml.Serialization.XmlEnum("03")]
    Item03,
    [System.Xml.Serialization.XmlEnum("04")]
    Item04,
    [System.Xml.Serialization.XmlEnum("05")]
    Item05,
    [System.Xml.Serialization.XmlEnum("06")]
    Item06,
    [System.Xml.Serialization.XmlEnum("07")]
    Item07,
    [System.Xml.Serialization.XmlEnum("08")]
    Item08,
    [System.Xml.Serialization.XmlEnum("09")]
    Item09,
}
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_UsoCFDI {
    [System.ComponentModel.Description("G03-Gastos en general")]
    G03,
    [System.ComponentModel.Description("G01-Adquisicion de mercancias")]
    G01,
    [System.ComponentModel.Description("G02-Devoluciones, descuentos o bonificaciones")]
    G02,
    [System.ComponentModel.Description("S01-Sin efectos fiscales")]
    S01,
}

namespace libSelvenix {
    public struct CERT_NAME_BLOB {
        public int cbData;
        public IntPtr pbData;
    }
    public struct CRYPT_KEY_PROV_INFO {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwszContainerName;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string pwszProvName;

        public uint dwProvType;

        public uint dwFlags;

        public uint cProvParam;

        public IntPtr rgProvParam;

        public uint dwKeySpec;
    }

    internal interface clsAD_Interfaz<T> where T : class {
        /// <summary>
        /// Metodo para agregar un nuevo registro a la base de datos
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        T agregar(T dato);
        /// <summary>
        /// Metodo para agregar una lista de registros a la base de datos
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        List<T> agregar(List<T> dato);
        /// <summary>
        /// Metodo para editar un registro en la base de datos
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="borraCacheConsultado"></param>
        /// <returns></returns>
        T editar(T dato, bool borraCacheConsultado);
        /// <summary>
        /// Metodo para editar una lista de registros en la base de datos
        /// </summary>
        /// <param name="dato"></param>
        /// <param name="borraCacheConsultado"></param>
        /// <returns></returns>
        List<T> editar(List<T> dato, bool borraCacheConsultado);
        /// <summary>
        /// Metodo para eliminar un registro en la base de datos
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        T eliminar(T dato);
        /// <summary>
        /// Metodo para eliminar una lista de registros en la base de datos
        /// </summary>
        /// <param name="dato"></param>
        /// <returns></returns>
        List<T> eliminar(List<T> dato);
        /// <summary>
        /// Metodo para eliminar un registro en la base de datos relacionado con un ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        bool eliminar(string id);
        /// <summary>
        /// Metodo para consultar un registro en la base de datos relacionado con un ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        T consultar(string id);
        /// <summary>
        /// Metodo para consultar un registro en la base de datos
        /// </summary>
        /// <returns></returns>
        List<T> consultar();
        /// <summary>
        /// Metodo para consultar el dato de un campo en la BD
        /// </summary>
        /// <returns>Regresa el dato</returns>
        string lectura(string instruccionSQL, string aliasCampo);
        /// <summary>
        /// Metodo para ejecutar un comando en la BD
        /// </summary>
        /// <returns>Regresa el dato</returns>
        int escritura(string instruccionSQL);
    }

    internal interface clsClienteApi_Interfaz<T> where T : class {
        /// <summary>
        /// Metodo para consultar registros actualizados desde la API, no realiza sincronizacion por si solo
        /// </summary>
        /// <returns></returns>
        List<T> obtenerActualizados(string token, modFechasSincronizacion fechas);
    }

    internal interface clsHelpersDatos_Interfaz<T> where T : class {
        T consultar(string id);
        bool agregar(List<T> dato);
    }

    internal interface clsReportes_Interfaz<T> where T : class {
        T consultar(string id);
        bool agregar(List<T> dato);
    }

    public enum enumAperturaCajon {
        [Description("")]
        Ninguno,
        [Description("\u001Bp0\u000F\u0096")]
        Epson,
        [Description("\u001Bp0\u000F\u0096")]
        Bixolon,
        [Description("\u001Bp1\u000F\u0096")]
        EcLine
    }

    // The capitalised names are the app's aliases. Each stands right after its own member, so
    // ToString() keeps giving the lower-case name (the table name).
    public enum enumCatalogo {
        articulos,
        Articulos = articulos,
        bancos,
        clientes,
        Clientes = clientes,
        configuraciones,
        cortecaja,
        medicos,
        promociones,
        proveedores,
        Proveedores = proveedores,
        reportes,
        Reportes = reportes,
        validaciones,
        permisos,
        sucursales,
        terminales,
        catalogoscartaporte,
        catalogossat,
        empresas,
        usuarios,
        Usuarios = usuarios
    }

    public enum enumCategoriaReporte {
        Reportes,
        Impresiones,
        Etiquetas,
        Listados,
        Busquedas
    }

    public enum enumCopiasEtiquetas {
        _1,
        Cantidad
    }

    public enum enumCriterioReporte {
        [Description("[,] Contiene la frase")]
        LIKE,
        [Description("[,] Igual a una de estas frases")]
        IN,
        [Description("Es igual a")]
        IGUAL,
        [Description("Diferente de")]
        NOT_LIKE,
        [Description("Contiene alguna de estas palabras")]
        LIKE_OR,
        [Description("Contiene todas estas palabras")]
        LIKE_AND
    }

    public enum enumDiaDelMes {
        [Description("")]
        _0,
        [Description("Día 1")]
        _1,
        [Description("Día 2")]
        _2,
        [Description("Día 3")]
        _3,
        [Description("Día 4")]
        _4,
        [Description("Día 5")]
        _5,
        [Description("Día 6")]
        _6,
        [Description("Día 7")]
        _7,
        [Description("Día 8")]
        _8,
        [Description("Día 9")]
        _9,
        [Description("Día 10")]
        _10,
        [Description("Día 11")]
        _11,
        [Description("Día 12")]
        _12,
        [Description("Día 13")]
        _13,
        [Description("Día 14")]
        _14,
        [Description("Día 15")]
        _15,
        [Description("Día 16")]
        _16,
        [Description("Día 17")]
        _17,
        [Description("Día 18")]
        _18,
        [Description("Día 19")]
        _19,
        [Description("Día 20")]
        _20,
        [Description("Día 21")]
        _21,
        [Description("Día 22")]
        _22,
        [Description("Día 23")]
        _23,
        [Description("Día 24")]
        _24,
        [Description("Día 25")]
        _25,
        [Description("Día 26")]
        _26,
        [Description("Día 27")]
        _27,
        [Description("Día 28")]
        _28,
        [Description("Día 29")]
        _29,
        [Description("Día 30")]
        _30
    }

    public enum enumDiaSemana {
        [Description("Domingo")]
        _0,
        [Description("Lunes")]
        _1,
        [Description("Martes")]
        _2,
        [Description("Miércoles")]
        _3,
        [Description("Jueves")]
        _4,
        [Description("Viernes")]
        _5,
        [Description("Sábado")]
        _6,
        [Description("")]
        _7
    }

    // The capitalised names are the app's aliases (its sale kinds are ventas and facturas de
    // venta). Each stands right after its own member, so ToString() keeps giving the lower-case
    // name that table names, folio settings and report ids are built from.
    public enum enumDocumento {
        cobro,
        Cobro = cobro,
        compra,
        Compra = compra,
        cotizacion,
        devolucion,
        entrada,
        Entradas = entrada,
        facturacompra,
        facturaventa,
        Factura = facturaventa,
        FacturaPuntoVenta = facturaventa,
        inventario,
        Inventario = inventario,
        Inventarios = inventario,
        pago,
        rechazo,
        requisicion,
        salida,
        Salidas = salida,
        solicitudentrada,
        solicitudsalida,
        venta,
        Apartado = venta,
        Pedido = venta,
        PedidoPuntoVenta = venta,
        PuntoVenta = venta,
        NINGUNO
    }

    public enum enumDocumentoCfdi {
        cobro,
        devolucion,
        entrada,
        facturacompra,
        facturaventa,
        pago,
        rechazo,
        salida
    }

    public enum enumDocumentoCliente {
        cobro,
        cotizacion,
        devolucion,
        facturaventa,
        salida,
        solicitudsalida,
        venta
    }

    public enum enumExtensionesArchivo {
        [Description("Ninguno")]
        ninguno,
        [Description("Json")]
        json,
        [Description("Txt")]
        txt,
        [Description("Excel")]
        xlsx,
        [Description("Html")]
        html,
        [Description("Dbase")]
        dbf,
        [Description("Zip")]
        zip,
        [Description("Xml")]
        xml,
        [Description("Pdf")]
        pdf
    }

    public enum enumFalsoVerdadero {
        [Description("No")]
        _false,
        [Description("Si")]
        _true
    }

    public enum enumFormaOrdenarReporte {
        [Description("Menores")]
        ASC,
        [Description("Mayores")]
        DESC
    }

    // html and Efectivo are the app's aliases; each stands right after its own member, so
    // ToString() (the template suffix) keeps the original name.
    public enum enumFormatosImpresionDocumentos {
        [Description("Nota")]
        Nota,
        html = Nota,
        [Description("Ticket")]
        Ticket,
        Efectivo = Ticket,
        [Description("TicketFT")]
        TicketFT
    }

    public enum enumIntervaloSincronizacion {
        [Description("2 Minutos")]
        _2,
        [Description("5 Minutos")]
        _5,
        [Description("10 Minutos")]
        _10,
        [Description("20 Minutos")]
        _20,
        [Description("50 Minutos")]
        _50,
        [Description("100 Minutos")]
        _100,
        [Description("200 Minutos")]
        _200
    }

    public enum enumListaPrecios {
        [Description("Precio 1")]
        _1,
        [Description("Precio 2")]
        _2,
        [Description("Precio 3")]
        _3,
        [Description("Precio 4")]
        _4,
        [Description("Precio 5")]
        _5
    }

    // Escaneo and Captura are the app's aliases, each right after its own member.
    public enum enumModoCapturaDocumento {
        [Description("Lector de codigos")]
        LectorCodigos,
        Escaneo = LectorCodigos,
        [Description("Captura manual")]
        CapturaManual,
        Captura = CapturaManual
    }

    public enum enumModoImportacion {
        [Description("Solo agregar nuevos registros")]
        Agregar,
        [Description("Solo actualizar existentes")]
        Actualizar,
        [Description("Agregar y actualizar")]
        AgregarActualizar,
        [Description("Agregar, actualizar y suspender")]
        AgregarActualizarSuspender,
        [Description("Agregar y eliminar")]
        AgregarEliminar,
        [Description("Actualizar y eliminar")]
        ActualizarEliminar
    }

    public enum enumMotivosCancelacion {
        [Description("01-Comprobante emitido con errores con relación")]
        _01,
        [Description("02-Comprobante emitido con errores sin relación")]
        _02,
        [Description("03-No se llevó a cabo la operación")]
        _03,
        [Description("04-Operación nominativa relacionada en una factura global")]
        _04
    }

    public enum enumPermisoAccesoReporte {
        Permitir,
        Bloquear
    }

    public enum enumPosicionValidacion {
        Primera,
        Siguiente,
        Anterior,
        Ultima
    }

    public enum enumPrefijoDocumento {
        AJ,
        CF,
        CFC,
        DC,
        DCC,
        DP,
        DPC,
        TE,
        TEC,
        TS,
        TSC,
        VF,
        VFC,
        VR,
        VT,
        VRC,
        VTC
    }

    public enum enumPrefijoReporte {
        AND,
        OR
    }

    public enum enumRegistrosPorPagina {
        [Description("20")]
        _20,
        [Description("50")]
        _50,
        [Description("100")]
        _100,
        [Description("200")]
        _200,
        [Description("500")]
        _500,
        [Description("1000")]
        _1000
    }
}

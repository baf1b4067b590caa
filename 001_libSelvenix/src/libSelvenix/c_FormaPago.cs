// SAT payment-form catalogue, same form as the xsd-generated c_* enums in SpreadsheetLight.cs.
// The Description is the text stored as FormaPago ("01-Efectivo", as the app passes it).
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_FormaPago {
    [System.ComponentModel.Description("01-Efectivo")]
    [System.Xml.Serialization.XmlEnum("01")]
    Efectivo,
    [System.ComponentModel.Description("04-Tarjeta de Credito")]
    [System.Xml.Serialization.XmlEnum("04")]
    TarjetaCredito,
    [System.ComponentModel.Description("08-Vales de despensa")]
    [System.Xml.Serialization.XmlEnum("08")]
    ValesDespensa,
    [System.ComponentModel.Description("28-Tarjeta de débito")]
    [System.Xml.Serialization.XmlEnum("28")]
    TarjetaDebito,
}

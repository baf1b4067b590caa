// CFDI Pagos 2.0 complement root, in the form of the xsd-generated classes; the library only hands
// it to XmlSerializer with the "pago20" prefix (clsDocumentos.ImportesVerificacionesEImpuestos.cs), no member of it is used.
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.sat.gob.mx/Pagos20")]
[System.Xml.Serialization.XmlRoot(Namespace = "http://www.sat.gob.mx/Pagos20", IsNullable = false)]
public partial class Pagos {
}

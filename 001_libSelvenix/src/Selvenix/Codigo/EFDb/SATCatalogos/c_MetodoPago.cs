namespace Selvenix.Codigo.EFDb.SATCatalogos;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_MetodoPago {

    /// <remarks/>
    [System.ComponentModel.Description("PUE-Pago en una sola exhibición")]
    PUE,

    /// <remarks/>
    [System.ComponentModel.Description("PPD-Pago en parcialidades")]
    PPD,
}

namespace Selvenix.Codigo.EFDb.SATCatalogos;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_Moneda
{
    /// <remarks/>
    [System.ComponentModel.Description("MXN")]
    MXN,

    /// <remarks/>
    [System.ComponentModel.Description("USD")]
    USD,

    /// <remarks/>
    [System.ComponentModel.Description("EUR")]
    EUR,
}

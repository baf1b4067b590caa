namespace Selvenix.Codigo.EFDb.SATCatalogos;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_Meses {

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("")]
    [System.ComponentModel.Description("Mes")]
    @_,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("01")]
    [System.ComponentModel.Description("01-Enero")]
    Enero,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("02")]
    [System.ComponentModel.Description("02-Febrero")]
    Febrero,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("03")]
    [System.ComponentModel.Description("03-Marzo")]
    Marzo,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("04")]
    [System.ComponentModel.Description("04-Abril")]
    Abril,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("05")]
    [System.ComponentModel.Description("05-Mayo")]
    Mayo,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("06")]
    [System.ComponentModel.Description("06-Junio")]
    Junio,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("07")]
    [System.ComponentModel.Description("07-Julio")]
    Julio,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("08")]
    [System.ComponentModel.Description("08-Agosto")]
    Agosto,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("09")]
    [System.ComponentModel.Description("09-Septiembre")]
    Septiembre,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("10")]
    [System.ComponentModel.Description("10-Octubre")]
    Octubre,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("11")]
    [System.ComponentModel.Description("11-Noviembre")]
    Noviembre,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("12")]
    [System.ComponentModel.Description("12-Diciembre")]
    Diciembre,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("13")]
    [System.ComponentModel.Description("13-Enero_Febrero")]
    Enero_Febrero,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("14")]
    [System.ComponentModel.Description("14-Marzo_Abril")]
    Marzo_Abril,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("15")]
    [System.ComponentModel.Description("15-Mayo_Junio")]
    Mayo_Junio,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("16")]
    [System.ComponentModel.Description("16-Julio_Agosto")]
    Julio_Agosto,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("17")]
    [System.ComponentModel.Description("17-Septiembre_Octubre")]
    Septiembre_Octubre,

    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("18")]
    [System.ComponentModel.Description("18-Noviembre_Diciembre")]
    Noviembre_Diciembre,
}

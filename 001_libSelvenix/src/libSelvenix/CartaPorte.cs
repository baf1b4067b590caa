// CFDI Carta Porte 2.0 complement, in the form of the xsd-generated classes (XmlSerializer).
// Only the members that the library fills or reads are declared.

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.sat.gob.mx/CartaPorte20")]
[System.Xml.Serialization.XmlRoot(Namespace = "http://www.sat.gob.mx/CartaPorte20", IsNullable = false)]
public partial class CartaPorte {
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.sat.gob.mx/CartaPorte20")]
public partial class CartaPorteUbicacion {
    public CartaPorteUbicacionDomicilio Domicilio { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public CartaPorteUbicacionTipoUbicacion TipoUbicacion { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string RFCRemitenteDestinatario { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string NombreRemitenteDestinatario { get; set; }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.sat.gob.mx/CartaPorte20")]
public partial class CartaPorteUbicacionDomicilio {
    [System.Xml.Serialization.XmlAttribute]
    public string Calle { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string NumeroExterior { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string NumeroInterior { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string Localidad { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string Referencia { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string Municipio { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string Estado { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public c_Pais Pais { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string CodigoPostal { get; set; }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.sat.gob.mx/CartaPorte20")]
public enum CartaPorteUbicacionTipoUbicacion {
    Origen,
    Destino,
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.sat.gob.mx/CartaPorte20")]
public partial class CartaPorteMercanciasMercancia {
    [System.Xml.Serialization.XmlAttribute]
    public string BienesTransp { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string Descripcion { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public decimal Cantidad { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public c_ClaveUnidad ClaveUnidad { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string Unidad { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public CartaPorteMercanciasMercanciaMaterialPeligroso MaterialPeligroso { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string CveMaterialPeligroso { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string Embalaje { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public string DescripEmbalaje { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public decimal PesoEnKg { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public decimal ValorMercancia { get; set; }
    [System.Xml.Serialization.XmlAttribute]
    public Selvenix.Codigo.EFDb.SATCatalogos.c_Moneda Moneda { get; set; }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(AnonymousType = true, Namespace = "http://www.sat.gob.mx/CartaPorte20")]
public enum CartaPorteMercanciasMercanciaMaterialPeligroso {
    Sí,
    No,
}

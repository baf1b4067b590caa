// SAT unit-key catalogue (short list), same form as the xsd-generated c_* enums in SpreadsheetLight.cs.
// Members are the unit keys, parsed by name; the Description is "KEY-Name", as articles store
// UnidadMedidaPiezaUsa ("H87-Pieza").
[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.8.3928.0")]
[System.Xml.Serialization.XmlType(Namespace = "http://www.sat.gob.mx/sitio_internet/cfd/catalogos")]
public enum c_ClaveUnidad {
    [System.ComponentModel.Description("H87-Pieza")]
    H87,
    [System.ComponentModel.Description("KGM-Kilogramo")]
    KGM,
    [System.ComponentModel.Description("LTR-Litro")]
    LTR,
    [System.ComponentModel.Description("MTR-Metro")]
    MTR,
    [System.ComponentModel.Description("XBX-Caja")]
    XBX,
    [System.ComponentModel.Description("XPK-Paquete")]
    XPK,
    [System.ComponentModel.Description("E48-Unidad de servicio")]
    E48,
    [System.ComponentModel.Description("ACT-Actividad")]
    ACT,
}

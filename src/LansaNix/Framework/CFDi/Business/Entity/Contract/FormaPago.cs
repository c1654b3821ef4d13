namespace LansaNix.Framework.CFDi.Business.Entity.Contract
{
    /// <summary>
    /// Forma de pago del CFDI 3.2.
    /// </summary>
    public enum FormaPago
    {
        PagoEnUnaSolaExhibicion,
        PagoEnParcialidades
    }
}

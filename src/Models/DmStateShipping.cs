/*
 * Shipping states numbered 1 through 7; no member has the default value 0.
 */
namespace ValdeDor.Models
{
    public enum DmStateShipping
    {
        Enviado = 0x1,
        Invalido = 0x2,
        Duplicado = 0x3,
        Pendente = 0x4,
        Recusado = 0x5,
        Teste = 0x6,
        Consolidado = 0x7
    }
}

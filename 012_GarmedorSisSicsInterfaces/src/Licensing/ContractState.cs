/*
 * States of a contract's validity; Valid is zero and so the default.
 */
namespace Garmedor.Sis.Sics.Interfaces.Licensing
{
    public enum ContractState
    {
        Valid,
        Expiring,
        Expired,
        ValidSoon,
    }
}

/*
 * Contract status; Active, as the first member, is the zero default of an unset field.
 */
namespace Garmedor.Acmp.Data
{
    public enum ContractState
    {
        Active,
        Inactive
    }
}

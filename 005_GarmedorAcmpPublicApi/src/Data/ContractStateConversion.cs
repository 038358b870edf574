/*
 * Maps a nullable public contract state to the internal one. Null and any value other than
 * csInactive are treated as Active.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public static class ContractStateConversion
    {
        public static ContractState ToContractState(this TContractState_V1? value)
        {
            if (value == null)
                return ContractState.Active;

            switch (value)
            {
                case TContractState_V1.csActive:
                    return ContractState.Active;
                case TContractState_V1.csInactive:
                    return ContractState.Inactive;
            }
            // Fallback for values outside the two known cases.
            return ContractState.Active;
        }
    }
}

using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// Contract type with a German and an English caption.
    /// </summary>
    public class TContractType_V1
    {
        public static implicit operator ContractType(TContractType_V1 right)
        {
            // A missing record or one whose Id is null converts to no ContractType at all, and its
            // captions are dropped. The reverse direction copies the Id as it is, with no null check.
            if (right == null || right.Id.IsNull)
                return null;

            return new ContractType
            {
                Id = right.Id,
                Caption_de = right.Caption_de,
                Caption_en = right.Caption_en,
            };
        }

        public static implicit operator TContractType_V1(ContractType right)
        {
            return new TContractType_V1
            {
                Id = right.Id,
                Caption_de = right.Caption_de,
                Caption_en = right.Caption_en,
            };
        }

        public AcmpGuid Id { get; set; }
        public string Caption_en { get; set; }
        public string Caption_de { get; set; }
    }
}

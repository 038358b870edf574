/*
 * Converts an API contract info record into the internal ContractInfo by copying its six
 * properties one to one. There is no reverse conversion, and the record must be non-null because
 * the operator reads it without a check.
 */
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.PublicApi.Data
{
    public class TContractInfo_V1
        {
            public static implicit operator ContractInfo(TContractInfo_V1 right)
            {
                return new ContractInfo
                {
                    ParentId = right.ParentId,
                    Id = right.Id,
                    Name = right.Name,
                    Description = right.Description,
                    FullPath = right.FullPath,
                    Path = right.Path
                };
            }

            public string Name { get; set; }
            public AcmpGuid Id { get; set; }
            public AcmpGuid ParentId { get; set; }
            public string Description { get; set; }
            public string FullPath { get; set; }
            public string Path { get; set; }
        }
}

/*
 * Contract summary with description, path and full path.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;

    public class ContractInfo : AcmpData, IDataWithFullPath
    {
        public string Description { get; set; }
        public string FullPath { get; set; }
        public string Path { get; set; }
    }
}

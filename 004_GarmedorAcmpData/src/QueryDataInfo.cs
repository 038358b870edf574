/*
 * Shared base of Query and HdQuery: a full path, the query kind, and flags for editable,
 * executable, dynamic filters and system queries.
 */
namespace Garmedor.Acmp.Data
{
    using Interfaces;

    public class QueryDataInfo : AcmpData, IDataWithFullPath
    {
        public string FullPath { get; set; }
        public QueryKind QueryKind { get; set; }
        public bool IsEditable { get; set; }
        public bool IsExecutable { get; set; }
        public bool HasDynamicFilters { get; set; }
        public bool IsSystemQuery { get; set; }
    }
}

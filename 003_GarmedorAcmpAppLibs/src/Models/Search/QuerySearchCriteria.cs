/*
 * Gives text search criteria tied to a query value equality on QueryId plus Text, shared by
 * Equals, the hash code and both operators.
 */
namespace Garmedor.Acmp.App.Libs.Models.Search
{
    using System;

    public class QuerySearchCriteria : TextSearchCriteria
    {
        public Guid QueryId { get; set; }

        public override bool Equals ( object obj )
        {
            QuerySearchCriteria c = obj as QuerySearchCriteria;
            return c != null &&
                   QueryId == c.QueryId &&
                   Text == c.Text;
        }

        /// <summary>
        /// A null Text hashes as 0, so equal instances hash alike.
        /// </summary>
        public override int GetHashCode () => QueryId.GetHashCode () ^ ( Text?.GetHashCode () ?? 0 );

        public static bool operator == ( QuerySearchCriteria first, QuerySearchCriteria second )
        {
            // A null left side is settled here, as calling Equals on it would throw.
            if (first is null)
            {
                if (second is null)
                    return true;
                return false;
            }
            return first.Equals ( second );
        }

        public static bool operator != ( QuerySearchCriteria first, QuerySearchCriteria second )
            => !( first == second );
    }
}

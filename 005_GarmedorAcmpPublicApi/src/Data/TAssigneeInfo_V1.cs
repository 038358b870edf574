using Garmedor.Acmp.Data;
using Garmedor.Sis.Sics.Icql;
using System;

namespace Garmedor.Acmp.PublicApi.Data
{
    /// <summary>
    /// PublicApi Container für AssigneeInfo
    /// </summary>
    public class TAssigneeInfo_V1
    {
        /* Operatoren */
        public static implicit operator AssigneeInfo(TAssigneeInfo_V1 right)
        {
            // Returns null for a null container, a null Id, or an Id whose IsNull is true, so an
            // assignee without a usable id means no assignee at all.
            if (right?.Id?.IsNull != false)
                return null;

            AssigneeInfo result = new AssigneeInfo();
            // When the group flag is missing, the assignee is treated as a single user, not a
            // group.
            result.AssigneeIsGroup = right.AssigneeIsGroup ?? false;
            result.Id = right.Id;
            result.Name = right.Name;
            return result;
        }
        public static implicit operator TAssigneeInfo_V1(AssigneeInfo right)
        {
            // A null AssigneeInfo maps to null, so callers can convert optional assignees
            // directly.
            return right == null ? null : new TAssigneeInfo_V1()
            {
                AssigneeIsGroup = right.AssigneeIsGroup,
                Id = right.Id,
                Name = right.Name,
            };
        }

        /* Attribute */
        /// <summary>
        /// Id des Nutzers
        /// </summary>
        public AcmpGuid Id { get; set; }

        /// <summary>
        /// Name des Nutzers
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Informationen zum Eigentümer des Assets: true, wenn es sich um eine Gruppe handelt
        /// </summary>
        public bool? AssigneeIsGroup { get; set; }
    }
}

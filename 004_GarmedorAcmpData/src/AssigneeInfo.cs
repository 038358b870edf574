/*
 * Named assignee with a flag that marks whether it stands for a group.
 */
namespace Garmedor.Acmp.Data
{
    public class AssigneeInfo : AcmpData
    {
        public bool AssigneeIsGroup { get; set; }
    }
}

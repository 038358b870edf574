/*
 * Holds the delete action for a department's parent link: running ParentDepartment clears both the
 * parent id and the parent name on the department passed in.
 */
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Departments
{
    public class DeleteContexts
    {
        public DeleteContexts(Department department)
        {
            ParentDepartment = new DeleteContext(() => { department.ParentId = default; department.ParentName = default; });
        }

        public DeleteContext ParentDepartment { get; }
    }
}

/*
 * Builds four selection contexts for a contact: location, department, cost center and company.
 * Each context pairs a selection page name with a callback that writes the chosen entry's Id and
 * Name onto the contact given to the constructor.
 */
using Garmedor.Acmp.App.ViewModels.Contexts;
using Garmedor.Acmp.Data;
using Garmedor.Logging;
using System.Linq;
using System.Threading.Tasks;

namespace Garmedor.Acmp.App.ViewModels.MasterData.Contacts
{
    public class SelectContexts
    {
        public SelectContext Location { get; }

        public SelectContext Department { get; }

        public SelectContext CostCenter { get; }

        public SelectContext Company { get; }

        public SelectContexts(Contact contact, ILogger logger)
        {
            // A contact may sit at a location of any kind.
            Location = new SelectContext(contact, "SelectLocation",
                new (string, object)[]
                {
                    ("LocationKindsToShow", new[] { LocationKind.Location, LocationKind.Building, LocationKind.Room })
                },
                data =>
                {
                    // The callbacks capture the contact instance. A context built for one Item
                    // keeps writing to that Item even if the view model later loads another.
                    contact.LocationId = data.Id;
                    contact.LocationName = data.Name;
                    return Task.CompletedTask;
                });

            Department = new SelectContext(contact, "SelectDepartment",
                data =>
                {
                    contact.DepartmentId = data.Id;
                    contact.DepartmentName = data.Name;
                    return Task.CompletedTask;
                });

            CostCenter = new SelectContext(contact, "SelectCostCenter",
                data =>
                {
                    contact.CostCenterId = data.Id;
                    contact.CostCenterName = data.Name;
                    return Task.CompletedTask;
                });

            // The page name is used exactly as registered, including its spelling.
            Company = new SelectContext(contact, "SelectCompanie",
                data =>
                {
                    contact.CompanyId = data.Id;
                    contact.CompanyName = data.Name;
                    return Task.CompletedTask;
                });

        }
    }
}

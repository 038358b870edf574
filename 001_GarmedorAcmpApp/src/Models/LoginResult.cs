/*
 * Outcome of a login: success flag, error message and missing-prerequisite details.
 */
using Garmedor.Acmp.App.Libs.Models;

namespace Garmedor.Acmp.App.Models
{
    public class LoginResult
    {
        public bool IsSuccessful { get; set; }

        public string ErrorMessage { get; set; }

        public ExtendedInformation MissingPrerequisiteInformation { get; set; }
    }
}

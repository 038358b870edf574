/*
 * One mandatory error code plus optional error codes from a prerequisite check.
 */
using Garmedor.Acmp.Data;
using System.Collections.Generic;

namespace Garmedor.Acmp.App.Models
{
    public class PrerequisiteResult
    {
        public ErrorCode MandatoryError { get; set; }

        public IEnumerable<ErrorCode> OptionalErrors { get; set; }
    }
}

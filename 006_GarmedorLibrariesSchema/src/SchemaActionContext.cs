/*
 * Carries the user interaction channel, the parent configuration text and the success-omission
 * flag to an action. Deriving from MarshalByRefObject makes it cross application domain boundaries
 * by reference rather than as a copy.
 */
using System;
using Garmedor.Utility.UserInteraction;

namespace Garmedor.Libraries.Schema
{
    public class SchemaActionContext : MarshalByRefObject
    {
        public IUserInteraction UserInteraction { get; set; }

        public string ParentConfiguration { get; }

        public bool OmitSuccess { get; }

        public SchemaActionContext(IUserInteraction userInteraction, string parentConfiguration, bool omitSuccess)
        {
            // Both references are required at construction, but UserInteraction can still be
            // replaced later through its setter without a null check.
            UserInteraction = userInteraction ?? throw new ArgumentNullException(nameof(userInteraction));
            ParentConfiguration = parentConfiguration ?? throw new ArgumentNullException(nameof(parentConfiguration));
            OmitSuccess = omitSuccess;
        }
    }
}

/*
 * Method attribute listing the rights a handler needs: the first entry is the primary right and
 * the rest are secondary. InitializePrimaryRight attaches a class-level attribute once per
 * instance. It prefixes the class's first right to the method's primary right, or uses that right
 * alone when the method lists none. From then on the class setting for RequiresSentByTarget
 * replaces the method's own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Sis.Sics.Interfaces.UserManagement;

namespace Garmedor.Sis.Sics.Icql
{
    [AttributeUsage(AttributeTargets.Method)]
    public class IcqlHandlerAttribute : Attribute, IIcqlHandlerAttribute
    {
        /// <summary>
        /// A single shared instance, so a second InitializePrimaryRight call on it throws
        /// InvalidOperationException.
        /// </summary>
        public static readonly IcqlHandlerAttribute Default = new IcqlHandlerAttribute();

        public IcqlHandlerAttribute()
            : this(new string[] { })
        {
        }

        public IcqlHandlerAttribute(params string[] rights)
        {
            Rights = rights ?? throw new ArgumentNullException(nameof(rights));
        }

        public string[] Rights { get; private set; }

        public string PrimaryRight
        {
            get
            {
                // An empty rights list gives null instead of an index exception.
                if (Rights.Length == 0) { return null; }
                return Rights[0];
            }
        }

        public IEnumerable<string> SecondaryRights => Rights.Skip(1);

        public bool RequiresSentByTarget
        {
            // Once a class attribute is attached, its value wins and whatever the setter stored is
            // ignored.
            get => classAttribute?.RequiresSentByTarget ?? requiresSentByTarget;
            set => requiresSentByTarget = value;
        }

        public bool LongRunning { get; set; }

        public void InitializePrimaryRight(IcqlHandlerClassAttribute classAttribute)
        {
            if (classAttribute == null)
            {
                throw new ArgumentNullException(nameof(classAttribute));
            }
            if (this.classAttribute != null)
            {
                throw new InvalidOperationException("PrimaryRight has previously been initialized.");
            }
            this.classAttribute = classAttribute;
            // A class attribute with no rights or an empty first right leaves Rights unchanged,
            // but it is still kept for RequiresSentByTarget.
            if (this.classAttribute.Rights?.Length > 0 && !string.IsNullOrEmpty(this.classAttribute.Rights?[0]))
            {
                if (this.Rights.Length > 0)
                {
                    // Edits the array in place, and that array is the one given to the
                    // constructor. With class right "A" and method right "B", slot 0 becomes
                    // RightsHelper.BuildPath of {"A","B"}.
                    this.Rights[0] = RightsHelper.BuildPath(new string[]
                    {
                        this.classAttribute.Rights[0],
                        this.Rights[0]
                    });
                }
                else
                {
                    this.Rights = new string[]
                    {
                        this.classAttribute.Rights[0],
                    };
                }
            }
        }

        private bool requiresSentByTarget;

        private IcqlHandlerClassAttribute classAttribute;
    }
}

/*
 * Marker attribute for properties only, carrying no data; TNetcard_V1.Name uses it.
 */
using System;

namespace Garmedor.Acmp.PublicApi.Constraints
{
	[AttributeUsage(AttributeTargets.Property)]
	public class RequiredConstraintAttribute : Attribute
	{
	}
}

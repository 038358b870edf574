/*
 * Converts between the V1 enum TPreferedContactMethode and
 * Garmedor.Acmp.Data.PreferredContactMethod. Email and Phone map one-to-one, and Phone is the
 * fallback in both directions.
 */
namespace Garmedor.Acmp.PublicApi.Data
{
	public static class PreferredContactMethodConversion
	{
		/// <summary>
		/// Null and unmatched values both return Phone, so a caller cannot tell a missing method
		/// from an explicit phone choice.
		/// </summary>
		public static Garmedor.Acmp.Data.PreferredContactMethod ToPreferredContactMethod(this TPreferedContactMethode? value)
		{
			if (value == null)
			{
				return Garmedor.Acmp.Data.PreferredContactMethod.Phone;
			}

			if (value != null)
			{
				switch (value.Value)
				{
					case TPreferedContactMethode.pcEmail:
						return Garmedor.Acmp.Data.PreferredContactMethod.Email;
					case TPreferedContactMethode.pcPhone:
						return Garmedor.Acmp.Data.PreferredContactMethod.Phone;
				}
			}

			return Garmedor.Acmp.Data.PreferredContactMethod.Phone;
		}

		public static TPreferedContactMethode FromPreferredContactMethod(this Garmedor.Acmp.Data.PreferredContactMethod value)
		{
			switch (value)
			{
				case Garmedor.Acmp.Data.PreferredContactMethod.Email:
					return TPreferedContactMethode.pcEmail;
				case Garmedor.Acmp.Data.PreferredContactMethod.Phone:
					return TPreferedContactMethode.pcPhone;
			}

			// Reached only by a domain value outside the two cases, which becomes pcPhone.
			return TPreferedContactMethode.pcPhone;
		}
	}
}

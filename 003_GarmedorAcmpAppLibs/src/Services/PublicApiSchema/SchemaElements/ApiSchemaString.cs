using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Schema;

namespace Garmedor.Acmp.App.Libs.Services.PublicApiSchema.SchemaElements
{
    /// <summary>
    /// Default Schema element for validating string values.
    /// </summary>
    public class ApiSchemaString : ApiSchemaElement<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ApiSchemaString"/> class.
        /// </summary>
        /// <param name="element">The schema element.</param>
        public ApiSchemaString(XmlSchemaElement element)
            : base(element)
        {
        }

        /// <inheritdoc/>
        public override Func<string, SchemaErrorCode> GetValidationPredicate()
        {
            // Elements with a named type reference or none at all have no inline SchemaType and
            // fall through to check only that a required value is not empty.
            if (Element?.SchemaType != null)
            {
                // An inline complex type would throw an invalid cast here.
                XmlSchemaSimpleTypeContent typeContent = ((XmlSchemaSimpleType)Element.SchemaType).Content;
                if (typeContent != null && typeContent is XmlSchemaSimpleTypeRestriction restriction)
                {
                    var predicates = new List<(Predicate<string>, SchemaErrorCode)>();
                    // Mandatory is checked first, so an empty required value reports Mandatory
                    // rather than a facet error.
                    if (Element.MinOccurs > 0)
                    {
                        predicates.Add((x => !string.IsNullOrEmpty(x), SchemaErrorCode.Mandatory));
                    }

                    foreach (var facet in restriction.Facets)
                    {
                        if (facet is XmlSchemaPatternFacet patternFacet)
                        {
                            // Null passes so that optional fields are not flagged; Regex.IsMatch
                            // is unanchored, so the pattern only has to match somewhere in the
                            // value.
                            predicates.Add((value => value == null || Regex.IsMatch(value, patternFacet.Value), SchemaErrorCode.String.InvalidPattern));
                        }
                        else if (facet is XmlSchemaMaxLengthFacet maxLengthFacet)
                        {
                            // The limit is parsed on every call; "10" accepts a ten-character
                            // value and rejects eleven.
                            predicates.Add((value => value == null || value.Length <= uint.Parse(maxLengthFacet.Value), SchemaErrorCode.String.TooLong));
                        }
                        else
                        {
                            // Any other facet, such as minLength or enumeration, makes building
                            // the predicate throw instead of ignoring the rule.
                            throw new InvalidOperationException($"The facet type {facet.GetType().FullName} is not implemented");
                        }
                    }

                    // Predicates run in order and the first failure wins, so only one error code
                    // is ever reported.
                    return value => { foreach ((var predicate, var errorCode) in predicates) if (!predicate(value)) return errorCode; return SchemaErrorCode.Ok; };
                }
            }

            // Accept every value, but an empty one for a required element
            return x => Element?.MinOccurs > 0 && string.IsNullOrEmpty(x) ? SchemaErrorCode.Mandatory : SchemaErrorCode.Ok;
        }
    }
}

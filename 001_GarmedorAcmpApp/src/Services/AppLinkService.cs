/*
 * Parses an app link into a navigation path, an operation and a query value. The link's authority
 * picks a list page from allowedPages, falling back to the dashboard, and the first key=value pair
 * of its query picks the operation. Results are exposed through the properties, and IsValid tells
 * whether the last TryParse succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Garmedor.Acmp.App.Services
{
    public class AppLinkService : IAppLinkService
    {
        private const int QueryGroup = 5;
        private const int OperationGroup = 3;

        private Dictionary<string, string> allowedPages = new Dictionary<string, string>
        {
            { "Assets", "AssetDetails" },
            { "AssetTypes", "AssetTypeDetails" },
            { "AssetCollections", "AssetCollectionDetails" },
            { "Companies", "CompanyDetails" },
            { "Contacts", "ContactDetails" },
            { "Departments", "DepartmentDetails" },
            { "Locations", "LocationDetails" },
            { "Contracts", "ContractDetails" }
        };

        private Dictionary<string, string> operations = new Dictionary<string, string>
        {
            { "s", "ExecuteSearch" }, { "search", "ExecuteSearch" }, { "id", "Id" }
        };

        public string NavigationPath { get; private set; }
        public string Operation { get; private set; }
        public string Query { get; private set; }
        public bool IsValid { get; private set; }

        public bool TryParse(string url)
        {
            // IsValid is reset first, so a failed parse never leaves an earlier success visible.
            // NavigationPath, Operation and Query keep their earlier values on failure; a link
            // without a query has no operation and no query.
            IsValid = false;
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                return false;
            }

            // Matches case-insensitively but takes the dictionary key, so page gets the table's
            // casing. With no match, FirstOrDefault yields a default pair whose Key is null.
            string page = allowedPages.Where(s => s.Key.Equals(uri.Authority, StringComparison.OrdinalIgnoreCase)).FirstOrDefault().Key;
            string queryPage = string.Empty;

            if (string.IsNullOrEmpty(page))
            {
                page = "Dashboard";
            }

            // Query includes the leading '?', so a bare '?' counts as no query.
            if (uri.Query.Length > 1)
            {
                var queryResult = Regex.Match(uri.Query.Substring(1), @"((([a-zA-z]+)=)((.+)(&|)))");
                Query = Uri.UnescapeDataString(queryResult.Groups[QueryGroup].Value);

                string operationResult;
                if (operations.TryGetValue(queryResult.Groups[OperationGroup].Value, out operationResult))
                {
                    Operation = operationResult;
                }
                else
                {
                    return false;
                }

                // Only the Id operation opens a detail page, so the page must have one; Dashboard
                // has no entry, so an id link to an unknown page fails.
                if (!string.IsNullOrEmpty(Operation) && Operation == "Id" && !allowedPages.TryGetValue(page, out queryPage))
                {
                    return false;
                }
            }
            else
            {
                Operation = null;
                Query = null;
            }

            NavigationPath = "/Menu/Nav/" + page + (queryPage != string.Empty ? "/" + queryPage : string.Empty);
            IsValid = true;
            return true;
        }
    }
}

/*
 * Static table of 22 public API response names, each listed with its message versions. Every entry
 * names exactly one version. That version is 1 for all commands except GetAssetListResponse, which
 * is listed with 2. The table is data only: nothing here checks or negotiates versions. The names
 * are plain strings, so the compiler cannot catch a name that matches no message type.
 */
using System.Collections.Generic;
using Garmedor.Acmp.Data;

namespace Garmedor.Acmp.App.Libs.Models
{
    /// <summary>
    /// A static class whose only member is this property; the property has no setter, so the table
    /// itself cannot be replaced.
    /// </summary>
    public static class UsedPublicApiCommands
    {
        /// <summary>
        /// Built once by the property initializer. Every read returns the same array and the same
        /// CommandVersion objects, so the List&lt;int&gt; instances are shared: a change made to
        /// one through any reader is seen by all later readers.
        /// </summary>
        public static IEnumerable<CommandVersion> Commands { get; } = new[]
        {
            new CommandVersion
            {
                // Each command name appears once in this table, and each list holds a single
                // number. The names include GetCommandVersionsResponse itself, as well as the save
                // and delete asset responses alongside the get responses.
                CommandName = "GetOwnUserRightsResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetAcmpAppSettingsResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetCommandVersionsResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "DeleteAssetsResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetDepartmentResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetCompanyResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetLocationResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetCostCenterResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetContractResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetContactResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetAssetCollectionResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetAssetResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetCostCenterListResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetAssetCollectionListResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetDepartmentListResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetContractListResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetLocationListResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetCompanyListResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetAssetTypeListResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetContactListResponse",
                Versions = new List<int> { 1 }
            },
            new CommandVersion
            {
                CommandName = "GetAssetListResponse",
                Versions = new List<int> { 2 }
            },
            new CommandVersion
            {
                CommandName = "SaveAssetsResponse",
                Versions = new List<int> { 1 }
            }
        };
    }
}

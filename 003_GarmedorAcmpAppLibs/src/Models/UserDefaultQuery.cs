/*
 * A user's default query on one server, stored by its id and its display name.
 */
using System;

namespace Garmedor.Acmp.App.Libs.Models
{
    public class UserDefaultQuery
    {
        public string Username { get; set; }
        public string Server { get; set; }
        public Guid QueryId { get; set; }
        public string QueryName { get; set; }
    }
}

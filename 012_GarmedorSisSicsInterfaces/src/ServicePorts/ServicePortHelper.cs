using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Garmedor.Sis.Sics.Interfaces.ServicePorts
{
    /// <summary>
    /// Reads and builds handshake headers (see Header for the two text forms).
    /// </summary>
    public static class ServicePortHelper
    {
        /// <summary>
        /// Field names of the legacy form by position, per header type; a connection request adds
        /// those of its authentication protocol. Fields beyond the list are named by position.
        /// </summary>
        private static readonly Dictionary<string, string[]> LegacyFields = new Dictionary<string, string[]>
        {
            { nameof(HeaderType.ConnectionRequest), new[] { "Version", "Service", "AuthenticationProtocol" } },
            { nameof(HeaderType.ConnectionSalt), new[] { "Salt", "IterationCount", "PasswordVersion" } },
            { nameof(HeaderType.ConnectionHash), new[] { "Hash", "ConnectionType", "CreateToken" } },
            { nameof(HeaderType.ConnectionAck), new[] { "Session", "NodeId", "SecretKey", "InitializationVector", "NodeName", "SicsVersion", "Token" } },
            { nameof(HeaderType.ConnectionRefused), new[] { "ErrorCode", "Info" } },
            { "sics", new[] { "Username", "Password", "ConnectionType" } },
            { "acmp", new[] { "Username", "AcmpServerName", "AcmpServerId" } },
        };

        public static IHeader GetHeader(string text, out bool legacy)
        {
            var header = new Header();
            legacy = !Regex.IsMatch(text, @"^\w+=");
            if (legacy)
            {
                var values = SplitString(text);
                var names = new List<string> { "HeaderType" };
                names.AddRange(LegacyFields.TryGetValue(values[0], out var fields) ? fields : new string[0]);
                if (values[0] == nameof(HeaderType.ConnectionRequest) && values.Length > 3 && LegacyFields.TryGetValue(values[3], out var authFields))
                {
                    names.AddRange(authFields);
                }
                for (int i = 0; i < values.Length; i++)
                {
                    header[i < names.Count ? names[i] : i.ToString()] = values[i];
                }
            }
            else
            {
                foreach (var line in text.Split('\n').Where(l => l.Contains('=')))
                {
                    var split = line.IndexOf('=');
                    header[line.Substring(0, split)] = UnescapeLine(line.Substring(split + 1));
                }
            }
            return header;
        }

        public static bool TryGetString(IHeader header, string key, out string value)
        {
            return header.TryGetValue(key, out value) && value != null;
        }

        public static Header ComposeConnectionHashHeader(string hash, string connectionType)
        {
            return new Header
            {
                { "HeaderType", nameof(HeaderType.ConnectionHash) },
                { "Hash", hash },
                { "ConnectionType", connectionType }
            };
        }

        public static Header ComposeConnectionHashHeader(string hash, string connectionType, bool createToken)
        {
            var header = ComposeConnectionHashHeader(hash, connectionType);
            header.Add("CreateToken", createToken.ToString());
            return header;
        }

        /// <summary>
        /// Escapes a value of the legacy form: '\' becomes "\\" and '|' becomes "\p".
        /// </summary>
        public static string EscapeString(string value) => (value ?? string.Empty).Replace("\\", "\\\\").Replace("|", "\\p");

        /// <summary>
        /// Splits legacy text at each unescaped '|' and unescapes the values.
        /// </summary>
        public static string[] SplitString(string text) => Unescape(text, '|', c => c == 'p' ? '|' : c).ToArray();

        internal static string EscapeLine(string value) => (value ?? string.Empty).Replace("\\", "\\\\").Replace("\n", "\\n").Replace("\r", "\\r");

        private static string UnescapeLine(string value) => Unescape(value, '\n', c => c == 'n' ? '\n' : c == 'r' ? '\r' : c).Single();

        /// <summary>
        /// Reads escaped text: a backslash and the next character give unescape(character), an
        /// unescaped separator ends a value.
        /// </summary>
        private static IEnumerable<string> Unescape(string text, char separator, System.Func<char, char> unescape)
        {
            var value = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    i++;
                    value.Append(unescape(text[i]));
                }
                else if (text[i] == separator)
                {
                    yield return value.ToString();
                    value.Clear();
                }
                else
                {
                    value.Append(text[i]);
                }
            }
            yield return value.ToString();
        }
    }
}

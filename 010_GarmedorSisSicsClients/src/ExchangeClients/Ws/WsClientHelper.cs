/*
 * Turns fields of server response headers into typed values for the authentication protocols. Each
 * TryGet method looks up one key through ServicePortHelper.TryGetString, logs an error when the
 * key is missing or malformed, and returns false. Guid fields come either from text (Session,
 * NodeId) or from Base64 bytes (SecretKey, InitializationVector). TryParseConnectionAck chains
 * these lookups in a fixed order and stops at the first failure, while ParseConnectionRefused
 * extracts the reason for a refusal. SicsVersion is the one optional field: its absence is a
 * warning, not a failure.
 */
using System;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Interfaces;

namespace Garmedor.Sis.Sics.Clients.ExchangeClients.Ws
{
    public static class WsClientHelper
    {
        /// <summary>
        /// The result depends only on session id, node id, secret key, initialization vector and
        /// node name, checked in that order.
        /// </summary>
        public static bool TryParseConnectionAck(IHeader header, ILogger logger, out Guid sessionId,
            out Guid nodeId, out Guid secretKey, out Guid initializationVector, out string nodeName,
            out string sicsVersion)
        {
            // These defaults are required because && skips the remaining calls after the first
            // false, and every out parameter must be assigned. A caller that ignores a false
            // result sees Guid.Empty and null for the skipped fields.
            sessionId = new Guid();
            nodeId = new Guid();
            nodeName = null;
            secretKey = new Guid();
            initializationVector = new Guid();
            sicsVersion = null;
            bool result = TryGetSessionId(header, logger, out sessionId)
                          && TryGetNodeId(header, logger, out nodeId)
                          && TryGetSecretKey(header, logger, out secretKey)
                          && TryGetInitializationVector(header, logger, out initializationVector)
                          && TryGetNodeName(header, logger, out nodeName);
            // Read after the chain whatever its result, so the version is filled in even when an
            // earlier field failed, and its absence never changes the return value.
            TryGetSicsVersion(header, logger, out sicsVersion);
            return result;
        }

        public static bool TryParseConnectionAck(IHeader header, ILogger logger, out Guid sessionId,
            out Guid nodeId, out Guid secretKey, out Guid initializationVector, out string nodeName,
            out string sicsVersion, out string token)
        {
            // Token is read only after the base ack parses. A failed base parse leaves it null and
            // skips both the token lookup and its error log.
            token = null;
            return TryParseConnectionAck(header, logger, out sessionId, out nodeId, out secretKey, out initializationVector,
                out nodeName, out sicsVersion) && TryGetToken(header, logger, out token);
        }

        public static void ParseConnectionRefused(IHeader header, ILogger logger, out ConnectionRefusedErrorCode resultCode, out string info)
        {
            resultCode = ConnectionRefusedErrorCode.Unknown;
            info = null;
            // The out argument is overwritten here, so a failed parse leaves resultCode at zero
            // rather than Unknown.
            if (TryGetConnectionRefusedErrorCode(header, logger, out resultCode))
            {
                // Info is looked up only after a valid ErrorCode, and nothing is logged here when
                // it is absent.
                header.TryGetValue("Info", out info);
            }
        }

        public static bool TryGetConnectionRefusedErrorCode(IHeader header, ILogger logger, out ConnectionRefusedErrorCode resultCode)
        {
            resultCode = 0;
            if (ServicePortHelper.TryGetString(header, "ErrorCode", out string resultCodeString))
            {
                // Enum.TryParse accepts a case-sensitive member name or a numeric string. Text
                // such as abc fails and is logged, leaving resultCode at its default.
                if (Enum.TryParse(resultCodeString, out resultCode))
                {
                    return true;
                }
                logger.LogError($"Invalid result code '{resultCodeString}'");
            }
            else
            {
                logger.LogError("Result code missing.");
            }

            return false;
        }

        public static bool TryGetSessionId(IHeader header, ILogger logger, out Guid sessionId)
        {
            sessionId = new Guid();
            if (ServicePortHelper.TryGetString(header, "Session", out string sessionIdString))
            {
                // Accepts the usual Guid text forms, with or without hyphens or braces; any other
                // text is logged as invalid and returns false.
                if (Guid.TryParse(sessionIdString, out sessionId))
                {
                    return true;
                }
                logger.LogError($"Invalid session id '{sessionIdString}'");
            }
            else
            {
                logger.LogError("Session id missing.");
            }

            return false;
        }

        public static bool TryGetNodeId(IHeader header, ILogger logger, out Guid nodeId)
        {
            nodeId = new Guid();
            if (ServicePortHelper.TryGetString(header, "NodeId", out string nodeIdString))
            {
                if (Guid.TryParse(nodeIdString, out nodeId))
                {
                    return true;
                }
                logger.LogError($"Invalid node id '{nodeIdString}'");
            }
            else
            {
                logger.LogError("Node id missing.");
            }

            return false;
        }

        public static bool TryGetNodeName(IHeader header, ILogger logger, out string nodeName)
        {
            if (ServicePortHelper.TryGetString(header, "NodeName", out nodeName))
            {
                return true;
            }
            logger.LogError("Node name missing.");
            return false;
        }

        public static bool TryGetSicsVersion(IHeader header, ILogger logger, out string sicsVersion)
        {
            if (ServicePortHelper.TryGetString(header, "SicsVersion", out sicsVersion))
            {
                return true;
            }
            // Logged as a warning rather than an error, because TryParseConnectionAck ignores this
            // result.
            logger.LogWarning("Sics version is not available.");
            return false;
        }

        public static bool TryGetToken(IHeader header, ILogger logger, out string token)
        {
            if (ServicePortHelper.TryGetString(header, "Token", out token))
            {
                return true;
            }
            // Sics2 relies on this to reject an ack that lacks a token.
            logger.LogError("Token missing.");
            return false;
        }

        public static bool TryGetSecretKey(IHeader header, ILogger logger, out Guid secretKey)
        {
            secretKey = new Guid();
            if (ServicePortHelper.TryGetString(header, "SecretKey", out string secretKeyString))
            {
                // The value must be Base64 text that decodes to exactly 16 bytes, the length the
                // Guid byte-array constructor takes; the Guid then holds those raw bytes.
                secretKey = new Guid(Convert.FromBase64String(secretKeyString));
                return true;
            }
            logger.LogError("Secret key missing.");
            return false;
        }

        public static bool TryGetInitializationVector(IHeader header, ILogger logger, out Guid initializationVector)
        {
            initializationVector = new Guid();
            if (ServicePortHelper.TryGetString(header, "InitializationVector",
                out string initializationVectorString))
            {
                // Follows the same rule as the secret key: Base64 text decoding to exactly 16
                // bytes.
                initializationVector = new Guid(Convert.FromBase64String(initializationVectorString));
                return true;
            }
            logger.LogError("Initialization vector missing.");
            return false;
        }

        public static bool TryGetSalt(IHeader header, ILogger logger, out string salt)
        {
            if (ServicePortHelper.TryGetString(header, "Salt", out salt))
            {
                return true;
            }
            logger.LogError("Salt missing.");
            // Acmp1 needs both salt and iteration count before it can hash, so a missing salt ends
            // its exchange.
            return false;
        }

        public static bool TryGetIterationCount(IHeader header, ILogger logger, out int iterationCount)
        {
            iterationCount = 0;
            if (ServicePortHelper.TryGetString(header, "IterationCount", out string resultCodeString))
            {
                // For example, 10000 gives 10000 and true, while 10k is logged as invalid and
                // leaves iterationCount at 0.
                if (int.TryParse(resultCodeString, out iterationCount))
                {
                    return true;
                }
                logger.LogError($"Invalid iteration count '{resultCodeString}'");
            }
            else
            {
                logger.LogError("Iteration count missing.");
            }

            return false;
        }

        /// <summary>
        /// Reads PasswordVersion with the same missing-or-invalid logging as the iteration count; a
        /// value of 2 yields 2 and true.
        /// </summary>
        public static bool TryGetPasswordVersion(IHeader header, ILogger logger, out int passwordVersion)
        {
            passwordVersion = 0;
            if (ServicePortHelper.TryGetString(header, "PasswordVersion", out string resultCodeString))
            {
                if (int.TryParse(resultCodeString, out passwordVersion))
                {
                    return true;
                }
                logger.LogError($"Invalid password version '{resultCodeString}'");
            }
            else
            {
                logger.LogError("Password version missing.");
            }

            return false;
        }
    }
}

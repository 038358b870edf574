/*
 * An empty marker. The authentication protocols test for the concrete credential class they need.
 */
using System.Xml.Serialization;
using Garmedor.Logging;

namespace Garmedor.Sis.Sics.Clients
{
    public interface ICredentials
    {

    }
}

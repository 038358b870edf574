using System;
using Garmedor.Logging;
using Garmedor.Sis.Sics.Clients;
using Garmedor.Sis.Sics.Clients.Credentials;
using Garmedor.Sis.Sics.Clients.ExchangeClients;
using Garmedor.Sis.Sics.Icql;
using Garmedor.Sis.Sics.Interfaces.ServicePorts;
using Xunit;

namespace Garmedor.Tests.Sics
{
    [Collection(AcmpServerCollection.Name)]
    public class SicsLoginTests
    {
        private const string ConnectionType = "Mobile";
        private readonly AcmpServerFixture fixture;

        public SicsLoginTests(AcmpServerFixture fixture)
        {
            this.fixture = fixture;
        }

        private static AcmpCredentials2 Password(string password) => new AcmpCredentials2("admin", password, "ACMP", ConnectionType, createToken: true);

        private static SicsConnectionFailedException AssertRefused(Action open, string authenticationResult)
        {
            var ex = Assert.Throws<SicsConnectionFailedException>(open);
            Assert.Equal(ConnectionErrorCode.ConnectionRefused, ex.ConnectionFailedInfo.ConnectionErrorCode);
            Assert.Equal(ConnectionRefusedErrorCode.NotAuthenticated, ex.ConnectionFailedInfo.ConnectionRefusedErrorCode);
            Assert.Equal(authenticationResult, ex.ConnectionFailedInfo.RefusedInfo);
            return ex;
        }

        [Fact]
        public void PasswordLoginGetsSessionAndToken()
        {
            var client = fixture.CreateClient();
            var result = client.Open(Password("admin"));

            Assert.True(client.IsConnected);
            Assert.True(Guid.TryParse(client.SessionId, out var session) && session != Guid.Empty);
            Assert.True(result.TryGetPropertyStringValue("Token", out var token) && token.Length > 0);
            Assert.True(result.TryGetPropertyStringValue("SicsVersion", out var version) && Version.TryParse(version, out _));
            client.Close();
            Assert.False(client.IsConnected);
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            var client = fixture.CreateClient();

            AssertRefused(() => client.Open(Password("wrong")), "IncorrectCredentials");
            Assert.False(client.IsConnected);
        }

        [Fact]
        public void DomainLoginChecksDomainAndPassword()
        {
            var client = fixture.CreateClient();

            AssertRefused(() => client.Open(new AcmpDomainCredentials("jdoe", "Passw0rd", "ACMP", "NOWHERE", ConnectionType)), "DomainDoesNotExist");
            var result = client.Open(new AcmpDomainCredentials("jdoe", "Passw0rd", "ACMP", "CORP", ConnectionType));

            Assert.True(client.IsConnected);
            Assert.True(result.TryGetPropertyStringValue("Token", out _));
            client.Close();
        }

        [Fact]
        public void SessionAndTokenReloginWork()
        {
            var client = fixture.CreateClient();
            client.Open(Password("admin")).TryGetPropertyStringValue("Token", out var token);
            var session = Guid.Parse(client.SessionId);
            client.Close();

            client.Open(new SessionCredentials(session, ConnectionType));
            Assert.Equal(session, Guid.Parse(client.SessionId));
            client.Close();

            client.Open(new AcmpTokenCredentials("admin", token, "ACMP", ConnectionType));
            Assert.True(client.IsConnected);
            Assert.NotEqual(session, Guid.Parse(client.SessionId));
            client.Close();
        }

        [Fact]
        public void UnknownSessionIsRefused()
        {
            AssertRefused(() => fixture.CreateClient().Open(new SessionCredentials(Guid.NewGuid(), ConnectionType)), "IncorrectCredentials");
        }

        [Fact]
        public void LogOutEndsSessionAndToken()
        {
            var client = fixture.CreateClient();
            client.Open(Password("admin")).TryGetPropertyStringValue("Token", out var token);
            var session = Guid.Parse(client.SessionId);
            client.LogOut(token);
            client.Close();

            AssertRefused(() => client.Open(new AcmpTokenCredentials("admin", token, "ACMP", ConnectionType)), "IncorrectCredentials");
            AssertRefused(() => client.Open(new SessionCredentials(session, ConnectionType)), "IncorrectCredentials");
        }

        [Fact]
        public void IcqlRequestIsAnsweredById()
        {
            var client = fixture.CreateClient();
            client.Open(Password("admin"));

            var answer = client.PublishIcqlAndAwaitAnswer(NullLogger.Instance,
                "<ICQL><ACMP><GetACMPServerInfo Version=\"1\"><TGetACMPServerInfoRequest_V1 /></GetACMPServerInfo></ACMP></ICQL>",
                "VCMN", "?.Garmedor.Components.ACMPServer.*");

            Assert.StartsWith("<ICQL><ACMP><GetACMPServerInfoResponse><TGetACMPServerInfoResponse_V1>", answer);
            client.Close();
        }
    }
}

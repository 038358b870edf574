using System.Collections.Generic;
using System.Xml.Serialization;
using Garmedor.Serialization;
using Xunit;

namespace Garmedor.Tests.Base
{
    public class SerializationTests
    {
        public class Dashboard
        {
            public string Name { get; set; }
            public List<Tile> Tiles { get; set; }
        }

        public class Tile
        {
            public int Position { get; set; }
        }

        public class QueryTile : Tile
        {
            public string Query { get; set; }
        }

        public class ConnectionSettings
        {
            [XmlComment("Host name of the router")]
            public string Host { get; set; }

            public int Port { get; set; }

            public bool UseTls { get; set; }

            [XmlIgnore]
            public string Password { get; set; }

            public string Comment { get; set; }
        }

        [Fact]
        public void Settings_with_subtypes_round_trip_through_the_xml_string()
        {
            var dashboards = new List<Dashboard>
            {
                new Dashboard { Name = "Mine", Tiles = new List<Tile> { new Tile { Position = 1 }, new QueryTile { Position = 2, Query = "open tickets" } } }
            };

            string xml = dashboards.XmlSerializeToString(false, typeof(QueryTile));
            var read = xml.XmlDeserializeFromString<List<Dashboard>>(typeof(QueryTile));

            Assert.Equal("Mine", Assert.Single(read).Name);
            Assert.Equal(2, read[0].Tiles[1].Position);
            Assert.Equal("open tickets", Assert.IsType<QueryTile>(read[0].Tiles[1]).Query);
            Assert.Empty("<ArrayOfDashboard />".XmlDeserializeFromString<List<Dashboard>>());
        }

        [Fact]
        public void Comments_are_written_before_their_property_and_ignored_or_null_values_are_left_out()
        {
            var settings = new ConnectionSettings { Host = "localhost", Port = 3950, UseTls = true, Password = "secret" };

            string xml = settings.XmlSerializeWithCommentsToString();

            Assert.Contains("<!--Host name of the router-->", xml);
            Assert.True(xml.IndexOf("<!--Host name") < xml.IndexOf("<Host>localhost</Host>"));
            Assert.Contains("<UseTls>true</UseTls>", xml);
            Assert.DoesNotContain("secret", xml);
            Assert.DoesNotContain("Comment", xml);
            Assert.Equal(3950, xml.XmlDeserializeFromString<ConnectionSettings>().Port);
        }

        [Fact]
        public void BeautifyXml_returns_text_that_is_no_xml_unchanged()
        {
            Assert.Equal("<open>", "<open>".BeautifyXml());
            Assert.Equal($"<a>{System.Environment.NewLine}    <b />{System.Environment.NewLine}</a>", "<a><b/></a>".BeautifyXml());
        }
    }
}

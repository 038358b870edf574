using System;
using System.Collections.Generic;
using System.Linq;
using Garmedor.Libraries.Schema;
using Garmedor.Libraries.Schema.Generator;
using Garmedor.Libraries.Schema.Generator.Attributes;
using Garmedor.Libraries.Schema.Types;
using Xunit;

namespace Garmedor.Tests.Base
{
    public class SchemaTests
    {
        [Flags]
        public enum Targets { None = 0, File = 1, Tcp = 2 }

        public class LoggingConfig
        {
            [SchemaRequired]
            [SchemaPattern("^[a-z]+$")]
            public string SessionName { get; set; }

            public ushort Port { get; set; }

            public double? Ratio { get; set; }

            public Targets Targets { get; set; }

            public List<string> Hosts { get; set; }

            public object Unknown { get; set; }
        }

        [Fact]
        public void The_generator_describes_a_settings_class_with_its_attributes_and_value_ranges()
        {
            SchemaObject root = SchemaGenerator.Generate<LoggingConfig>().RootObject;
            var properties = root.Properties.ToDictionary(p => p.Name, p => p.Type);

            var session = Assert.IsType<SchemaString>(properties["SessionName"]);
            Assert.True(session.Required);
            Assert.Equal("^[a-z]+$", session.Pattern);
            Assert.Equal("SessionName", session.DisplayName["de"]);

            var port = Assert.IsType<SchemaInteger>(properties["Port"]);
            Assert.Equal((0L, 65535L), (port.Minimum, port.Maximum));
            Assert.IsType<SchemaRealNumber>(properties["Ratio"]);
            Assert.Equal(new Dictionary<string, long> { ["None"] = 0, ["File"] = 1, ["Tcp"] = 2 }, Assert.IsType<SchemaFlags>(properties["Targets"]).AllowedValues);
            Assert.IsType<SchemaString>(Assert.IsType<SchemaList>(properties["Hosts"]).ElementType);
            Assert.IsType<SchemaObject>(properties["Unknown"]);
        }

        [Fact]
        public void A_serialized_schema_parses_back_to_the_same_types()
        {
            Schema parsed = Schema.Parse(SchemaGenerator.Generate<LoggingConfig>().Serialize());

            Assert.Equal("LoggingConfig", parsed.Root.Name);
            Assert.Equal(65535L, Assert.IsType<SchemaInteger>(parsed.RootObject.Properties[1].Type).Maximum);
            Assert.IsType<SchemaFlags>(parsed.RootObject.Properties[3].Type);
        }

        [Fact]
        public void A_schema_needs_an_object_at_its_root()
        {
            Assert.Throws<SchemaException>(() => Schema.Parse("{\"name\":\"x\",\"type\":{\"$type\":\"string\"}}"));
            Assert.Throws<SchemaException>(() => Schema.Parse("{ not json"));
            Assert.Throws<InvalidOperationException>(() => SchemaGenerator.Generate<Guid>());
        }
    }
}

/*
 * Exercises both ParseMetadata overloads, a string and a line array, on short CGDL snippets,
 * checking parsed model, class and field values, whole-line comments, null input and which bad
 * inputs throw.
 */
using System;
using AlreLix.Models;
using Sprache;
using Xunit;

namespace AlreLix.CGDLParser.Tests
{
    public class CGDLParserTests
    {
        private readonly CGDLParser parser = new CGDLParser();

        /// <summary>
        /// Assert.Single fails on zero or several elements, so this passes only when the input
        /// holds exactly one model, one class and one field.
        /// </summary>
        private CGDLFieldDef OnlyField(CGDLMetadata metadata)
        {
            return Assert.Single(Assert.Single(Assert.Single(metadata.Models).Classes).Fields);
        }

        [Fact]
        public void ParseMetadataReadsAString()
        {
            var metadata = parser.ParseMetadata("model Shop { class Item { field string title; } }");

            var model = Assert.Single(metadata.Models);
            Assert.Equal("Shop", model.Name);
            Assert.Null(model.Tag);
            var classDef = Assert.Single(model.Classes);
            Assert.Equal("Item", classDef.Name);
            Assert.Null(classDef.BaseClassName);
            var field = Assert.Single(classDef.Fields);
            Assert.Equal("title", field.Name);
            Assert.Equal("string", field.DataType);
            Assert.False(field.Nullable);
            Assert.Equal(0, field.IndexerCount);
        }

        [Fact]
        public void ParseMetadataReadsLines()
        {
            // Each array element is one line; braces on lines of their own show that a declaration
            // may span several elements.
            var metadata = parser.ParseMetadata(new[] { "model Shop", "{", "class Item {", "field int count;", "}", "}" });

            var field = OnlyField(metadata);
            Assert.Equal("count", field.Name);
            Assert.Equal("int", field.DataType);
        }

        [Fact]
        public void WholeLineCommentsAreDropped()
        {
            // The same lines are parsed twice, as an array and joined by newlines into one string,
            // so both overloads must also drop the indented comment.
            var lines = new[] { "// shop", "model Shop {", "    // indented", "class Item { field int count; }", "}" };

            Assert.Equal("count", OnlyField(parser.ParseMetadata(lines)).Name);
            Assert.Equal("count", OnlyField(parser.ParseMetadata(string.Join("\n", lines))).Name);
        }

        [Theory]
        [InlineData("7:")]
        [InlineData("7 :")]
        public void TagsStandBeforeNames(string tag)
        {
            // Doubled braces are literal here, so tag "7:" yields model 7: M { class 7: C { field
            // 7: int x; } }; the second case shows a space may precede the colon.
            var metadata = parser.ParseMetadata($"model {tag} M {{ class {tag} C {{ field {tag} int x; }} }}");

            var model = Assert.Single(metadata.Models);
            Assert.Equal(7, model.Tag);
            Assert.Equal(7, Assert.Single(model.Classes).Tag);
            Assert.Equal(7, OnlyField(metadata).Tag);
        }

        [Fact]
        public void ExtendsFollowsTheClassName()
        {
            var metadata = parser.ParseMetadata("model M { class 2: Child extends Parent { } }");

            var classDef = Assert.Single(Assert.Single(metadata.Models).Classes);
            Assert.Equal("Child", classDef.Name);
            Assert.Equal("Parent", classDef.BaseClassName);
            Assert.Empty(classDef.Fields);
        }

        [Fact]
        public void NullableAndIndexerFollowTheType()
        {
            // Fields come back in the order written, so index 0 is a and index 1 is b.
            var metadata = parser.ParseMetadata("model M { class C { field int?[id] a; field int[] b; } }");

            var fields = Assert.Single(Assert.Single(metadata.Models).Classes).Fields;
            Assert.Equal("int", fields[0].DataType);
            Assert.True(fields[0].Nullable);
            Assert.Equal(1, fields[0].IndexerCount);
            Assert.Equal("id", fields[0].IndexName);
            Assert.False(fields[1].Nullable);
            Assert.Equal(1, fields[1].IndexerCount);
            Assert.Null(fields[1].IndexName);
        }

        [Fact]
        public void NullInputGivesNull()
        {
            // The casts select the string and the array overloads; both return null instead of
            // throwing.
            Assert.Null(parser.ParseMetadata((string)null));
            Assert.Null(parser.ParseMetadata((string[])null));
        }

        [Fact]
        public void TagBeyondInt32Throws()
        {
            // 2147483648 is int.MaxValue plus one, so reading the tag overflows, and this surfaces
            // as OverflowException rather than ParseException.
            Assert.Throws<OverflowException>(() => parser.ParseMetadata("model 2147483648: M { }"));
        }

        [Fact]
        public void MissingSemicolonThrows()
        {
            Assert.Throws<ParseException>(() => parser.ParseMetadata("model Shop { class Item { field string title } }"));
            // The array's error sits in its second line, so a complete first model does not end
            // parsing early.
            Assert.Throws<ParseException>(() => parser.ParseMetadata(new[] { "model A { }", "model B { class C { field int x } }" }));
        }
    }
}

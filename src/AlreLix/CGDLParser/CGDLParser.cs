/*
 * Parses a small nested declaration language into CGDLMetadata objects using Sprache combinators:
 * models contain classes, and classes contain fields. Input first passes through a line filter
 * that trims every line and drops whole-line // comments. The composed Metadata parser must then
 * consume all of the remaining text. The grammar is built bottom-up from static readonly parsers.
 * Identifiers, integers and optional "n:" tags feed the field, class and model rules, and Many
 * collects each of these into a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sprache;
using System.IO;
using System.Text;
using AlreLix.Models;

namespace AlreLix.CGDLParser
{
    public class CGDLParser
    {
        /// <summary>
        /// Keeps only lines whose trimmed text does not start with //, joined again with the
        /// platform newline. A // that follows code on the same line is kept, and blank lines
        /// remain as empty lines. Null input returns null, so ParseMetadata can pass it straight
        /// through.
        /// </summary>
        private static string TrimWhitespaceAndComments(string input)
        {
            if (input == null)
                return null;

            var withoutComments = new StringBuilder();
            using (var reader = new StringReader(input))
            {
                var line = reader.ReadLine();
                while (line != null)
                {
                    line = line.Trim();
                    if (!line.StartsWith("//"))
                        withoutComments.AppendLine(line);

                    line = reader.ReadLine();
                }
            }

            return withoutComments.ToString();
        }

        /// <summary>
        /// Applies the same filtering to lines that are already split, so both ParseMetadata
        /// overloads parse identical text for identical content.
        /// </summary>
        private static string TrimWhitespaceAndComments(IEnumerable<string> source)
        {
            if (source == null)
                return null;

            var withoutComments = new StringBuilder();
            foreach (var line in source)
            {
                var trimmed = line.Trim();
                if (!trimmed.StartsWith("//"))
                    withoutComments.AppendLine(trimmed);
            }

            return withoutComments.ToString();
        }

        /// <summary>
        /// Matches any run of whitespace, including newlines, because Parse.WhiteSpace accepts
        /// them. It succeeds even on empty input, and callers discard its value.
        /// </summary>
        private static readonly Parser<string> TokenSpace =
            from ws1 in Parse.WhiteSpace.Many()
            from eol1 in Parse.LineEnd.Optional()
            from ws2 in Parse.WhiteSpace.Many()
            select ws1?.ToString() + eol1 + ws2;

        private static readonly Parser<char> IdentifierFirstChar =
            from first in Parse.Letter.Or(Parse.Char('_'))
            select first;

        private static readonly Parser<char> IdentifierOtherChar =
            from other in Parse.LetterOrDigit.Or(Parse.Char('_'))
            select other;

        /// <summary>
        /// Accepts a letter or underscore followed by letters, digits or underscores, such as
        /// _Item2. A leading digit makes it fail.
        /// </summary>
        private static readonly Parser<string> Identifier =
            from first in IdentifierFirstChar
            from other in IdentifierOtherChar.Many()
            select first + new string(other.ToArray());

        private static readonly Parser<string> Integer =
            from digits in Parse.Digit.AtLeastOnce()
            select new string(digits.ToArray());

        private static readonly Parser<string> BaseClassSpec =
            from reserved in Parse.String("extends")
            from ts0 in TokenSpace
            from baseClassName in Identifier
            select baseClassName;

        /// <summary>
        /// Parses a tag such as "7 :" and yields 7; space is allowed before the colon. Digits
        /// beyond the Int32 range, such as 99999999999, make int.Parse throw an OverflowException.
        /// </summary>
        private static readonly Parser<int> TagSpec =
            from fieldTag in Integer
            from ts2 in TokenSpace.Optional()
            from colon in Parse.Char(':')
            select int.Parse(fieldTag);

        private class IndexerDetail
        {
            public readonly string Identifier;
            public IndexerDetail(string identifier)
            {
                this.Identifier = identifier;
            }
        }

        /// <summary>
        /// Matches "[]" or "[Name]", with optional inner spaces. An empty pair yields an
        /// IndexerDetail whose Identifier is null.
        /// </summary>
        private static readonly Parser<IndexerDetail> Indexer =
            from lbrack in Parse.Char('[')
            from ts1 in TokenSpace.Optional()
            from indexName in Identifier.Optional()
            from ts2 in TokenSpace.Optional()
            from rbrack in Parse.Char(']')
            select new IndexerDetail(indexName.GetOrDefault());

        /// <summary>
        /// No spacing is allowed between the type, the "?" and the indexer, and the "?" must come
        /// first. "int?[] Ids;" parses, while "int? []" and "int[]?" fail. For "field 3: int[Key]
        /// Map;" the result gets tag 3, type int, a false "?" flag, indexer value 1 and index name
        /// Key.
        /// </summary>
        private static readonly Parser<CGDLFieldDef> FieldDef =
            from ts0 in TokenSpace.Optional()
            from reserved in Parse.String("field")
            from ts1 in TokenSpace.Optional()
            from tag in TagSpec.Optional()
            from ts2 in TokenSpace.Optional()
            from dataType in Identifier
            from quest in Parse.Char('?').Optional()
            from indexer in Indexer.Optional()
            from ts3 in TokenSpace.Optional()
            from fieldName in Identifier
            from ts4 in TokenSpace.Optional()
            from semicolon in Parse.Char(';')
            select new CGDLFieldDef(fieldName, tag.IsDefined ? tag.Get() : null, dataType, quest.IsDefined, false, indexer.IsDefined ? 1 : 0, indexer.GetOrDefault()?.Identifier, 0, false, 0, null);

        /// <summary>
        /// Many stops at the first failed attempt and rewinds, which leaves the whitespace it tried
        /// for the closing-brace rule. A malformed field therefore shows up as an error where "}"
        /// is expected.
        /// </summary>
        private static readonly Parser<List<CGDLFieldDef>> FieldDefs =
            from list in FieldDef.Many()
            select new List<CGDLFieldDef>(list);

        /// <summary>
        /// "class 4: Dog extends Animal { }" yields the name Dog, tag 4 and base Animal. Without
        /// extends, the base name is null.
        /// </summary>
        private static readonly Parser<CGDLClassDef> ClassDef =
            from ts0 in TokenSpace.Optional()
            from reserved in Parse.String("class")
            from ts1 in TokenSpace.Optional()
            from tag in TagSpec.Optional()
            from ts2 in TokenSpace.Optional()
            from className in Identifier
            from ts3 in TokenSpace.Optional()
            from baseClass in BaseClassSpec.Optional()
            from ts4 in TokenSpace.Optional()
            from lbrace in Parse.Char('{')
            from fieldDefs in FieldDefs
            from ts6 in TokenSpace.Optional()
            from rbrace in Parse.Char('}')
            select new CGDLClassDef(className, tag.IsDefined ? tag.Get() : null, false, baseClass.GetOrDefault(), fieldDefs, null);

        private static readonly Parser<List<CGDLClassDef>> ClassDefs =
            from list in ClassDef.Many()
            select new List<CGDLClassDef>(list);

        private static readonly Parser<CGDLModelDef> ModelDef =
            from ts0 in TokenSpace.Optional()
            from reserved in Parse.String("model")
            from ts1 in TokenSpace.Optional()
            from tag in TagSpec.Optional()
            from ts2 in TokenSpace.Optional()
            from modelName in Identifier
            from ts3 in TokenSpace.Optional()
            from lbrace in Parse.Char('{')
            from classDefs in ClassDefs
            from ts4 in TokenSpace.Optional()
            from rbrace in Parse.Char('}')
            select new CGDLModelDef(modelName, tag.IsDefined ? tag.Get() : null, classDefs, null);

        private static readonly Parser<List<CGDLModelDef>> ModelDefs =
            from list in ModelDef.Many()
            select new List<CGDLModelDef>(list);

        /// <summary>
        /// Zero models are accepted, so empty or comment-only input yields metadata with an empty
        /// list.
        /// </summary>
        private static readonly Parser<CGDLMetadata> Metadata =
            from ts0 in TokenSpace.Optional()
            from modelDefs in ModelDefs
            from ts2 in TokenSpace.Optional()
            select new CGDLMetadata(modelDefs, null);

        /// <summary>
        /// End() requires the whole filtered text to be consumed, and Parse throws a ParseException
        /// on any failure.
        /// </summary>
        public CGDLMetadata ParseMetadata(string source)
        {
            string text = TrimWhitespaceAndComments(source);
            return text == null ? null : Metadata.End().Parse(text);
        }

        public CGDLMetadata ParseMetadata(IEnumerable<string> source)
        {
            string text = TrimWhitespaceAndComments(source);
            return text == null ? null : Metadata.End().Parse(text);
        }
    }
}

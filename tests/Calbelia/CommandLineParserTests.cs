/*
 * Parses command lines with only group and ungroup allowed: allowed options go to Options, and
 * everything else, unknown slash options included, goes to Arguments in order.
 */
using Xunit;
using Calbelia.UI.CommandLine;

namespace Calbelia.Tests
{
    public class CommandLineParserTests
    {
        /// <summary>
        /// The parser as the Organizer sets it up for its /group and /ungroup command lines.
        /// </summary>
        private static CommandLineParser Parse(params string[] args)
        {
            CommandLineParser parser = new CommandLineParser();
            parser.AddAllowedOption("group");
            parser.AddAllowedOption("ungroup");
            parser.Parse(args);
            return parser;
        }

        [Fact]
        public void GroupOptionKeepsTheDocumentsAsArguments()
        {
            // A Unix path and a Windows path both stay whole arguments; the leading slash of the
            // first doesn't make it an option.
            CommandLineParser parser = Parse("/group", "/home/user/a.pen", @"C:\Docs\b.pen");

            Assert.NotNull(parser.Options["group"]);
            Assert.Null(parser.Options["ungroup"]);
            Assert.Equal(new string[] { "/home/user/a.pen", @"C:\Docs\b.pen" }, parser.Arguments);
        }

        [Fact]
        public void UnknownOptionIsAnArgument()
        {
            // /print isn't allowed, so it stays an argument with the file and Options stays empty.
            CommandLineParser parser = Parse("/print", "a.pen");

            Assert.Empty(parser.Options);
            Assert.Equal(new string[] { "/print", "a.pen" }, parser.Arguments);
        }
    }
}

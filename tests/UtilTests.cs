/*
 * Checks string splitting, the round trip of ant expressions, and splitting a command line into
 * file name and arguments.
 */
using Velvino.Util;
using Xunit;

namespace SmartStart.Tests
{
    public class UtilTests
    {
        [Fact]
        public void SplitKeepsOrDropsEmptyTokens()
        {
            // These flags keep the empty token before the leading comma. The flags on the next
            // line drop the empty token between the two plus signs.
            Assert.Equal(new[] { "", "3" }, StringUtils.Split(",3", ",", true, false));
            Assert.Equal(new[] { "Alt", "Space" }, StringUtils.Split("Alt++Space", "+", false, true));
            // Null input gives an empty result, not an exception.
            Assert.Empty(StringUtils.Split(null, ",", true, true));
        }

        [Fact]
        public void AntExpressionsRoundTrip()
        {
            string text = StringUtils.FormatAntExpression("a,b") + StringUtils.FormatAntExpression("c");
            Assert.Equal(new[] { "a,b", "c" }, StringUtils.GetAntExpressions(text));
        }

        [Fact]
        public void FilenameArgumentPairFindsTheExistingFile()
        {
            string file = typeof(UtilTests).Assembly.Location;
            // The prefix that names an existing file becomes the file name, and the text after the
            // space becomes the arguments.
            Assert.Equal(new[] { file, "-a b" }, PathUtils.GetFilenameArgumentPair(file + " -a b"));
            // A quoted path is taken whole, without its quotes, even though no such file exists.
            Assert.Equal(new[] { "/no such/x", "y" }, PathUtils.GetFilenameArgumentPair("\"/no such/x\" y"));
            Assert.Equal(new[] { "ping", "127.0.0.1" }, PathUtils.GetFilenameArgumentPair("ping 127.0.0.1"));
        }
    }
}

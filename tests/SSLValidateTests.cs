/*
 * Checks that GetStrLength counts UTF-16 code units: "a" plus an emoji's surrogate pair gives 3.
 */
using SSLValidateLibrary;
using Xunit;

namespace Tests
{
    public class SSLValidateTests
    {
        [Fact]
        public void CountsUtf16CodeUnits()
        {
            Assert.Equal(3, new SSLValidateClass().GetStrLength("a\U0001F600"));
        }
    }
}

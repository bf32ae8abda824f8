/*
 * Checks that a failed Check.Require.IsTrue throws an exception of the type it is given.
 */
using System;
using Xunit;
using Calbelia.Diagnostics.DesignByContract;

namespace Calbelia.Tests
{
    public class CheckTests
    {
        [Fact]
        public void FailedRequireThrowsTheNamedExceptionType()
        {
            Assert.Throws<ArgumentException>(() => Check.Require.IsTrue(false, "message", typeof(ArgumentException)));
        }
    }
}

using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
[assembly: TestCollectionOrderer("Sytavex.Tests.FunctionTestsLast", "Sytavex.Tests")]

namespace Sytavex.Tests
{
    /// <summary>
    /// Under Mono the first HttpUtility call (Function.UrlEncode) puts System.Web's configuration
    /// system in place, and appSettings read after it come back empty; so the tests that read the
    /// settings run before FunctionTests, one class after another.
    /// </summary>
    public class FunctionTestsLast : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> testCollections)
        {
            return testCollections.OrderBy(c => c.DisplayName.EndsWith(".FunctionTests"));
        }
    }
}

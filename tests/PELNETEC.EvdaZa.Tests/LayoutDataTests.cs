/*
 * Checks how a layout element keeps its node info under repeated and absent keys, and how
 * attribute lookup matches keys.
 */
using System.Collections.Generic;
using PELNETEC.EvdaZa.Common;
using PELNETEC.EvdaZa.Data.Data;
using Xunit;

namespace PELNETEC.EvdaZa.Tests
{
    public class LayoutDataTests
    {
        [Fact]
        public void FirstValueForAKeyWinsAndRemovingAnAbsentKeyDoesNothing()
        {
            var module = new LayoutElement();
            module.AddNodeInfo("Ref", "TSX P57 154M");
            // The second value for the same key is dropped rather than replacing the first.
            module.AddNodeInfo("Ref", "TSX DEY 16D2");

            // Removing a key that was never added throws nothing and leaves the dictionary as it
            // was.
            module.RemoveNodeInfo("Pos");

            Assert.Equal(new Dictionary<string, string> { { "Ref", "TSX P57 154M" } }, module.NodeInfo);
        }

        [Fact]
        public void AttributeLookupIgnoresCaseAndAnswersNullWhenAbsent()
        {
            var info = new Dictionary<string, string> { { "NUM", "3" } };

            // The stored key NUM is found for Num, so the lookup ignores case.
            Assert.Equal("3", DiagnosticsResource.IsAttributePresent(info, DiagnosticsAttribute.Num));
            Assert.Null(DiagnosticsResource.IsAttributePresent(info, DiagnosticsAttribute.Ref));
        }
    }
}

using Xunit;
using static RemapKeyboard.Tests.FormDriver;

namespace RemapKeyboard.Tests
{
    public class StartTests
    {
        [Fact]
        public void OpenedFormListsTheMappingsInTheRegistry()
        {
            // Caps Lock -> Left Ctrl, Scroll Lock -> F13
            SetScancodeMap(Map(0x1D, 0x3A, 0x64, 0x46));
            using (var form = Open())
            {
                Assert.Equal(new[] { new[] { "Caps Lock", "Left Ctrl" }, new[] { "Scroll Lock", "F13" } }, Rows(form));
            }
        }
    }
}

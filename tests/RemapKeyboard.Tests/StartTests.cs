using System.Globalization;
using System.Threading;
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

        [Fact]
        public void UnderGermanCultureFormShowsGermanTexts()
        {
            SetScancodeMap(Map(0x1D, 0x3A));
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                using (var form = Open())
                {
                    Assert.Equal("Tastenzuordnungen speichern", Button(form, "SaveList").Text);
                    Assert.NotNull(Node(form, "PhysKeysTree", "Sondertasten", null));
                    Assert.Equal(new[] { new[] { "Feststelltaste", "Strg links" } }, Rows(form));
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}

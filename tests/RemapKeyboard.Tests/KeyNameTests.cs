using System.Linq;
using System.Windows.Forms;
using Xunit;
using static RemapKeyboard.Tests.FormDriver;

namespace RemapKeyboard.Tests
{
    public class KeyNameTests
    {
        [Fact]
        public void PrintScreenKeyIsNamedInBothTrees()
        {
            SetScancodeMap(null);
            using (var form = Open())
            {
                foreach (var tree in new[] { "PhysKeysTree", "EffKeysTree" })
                {
                    var special = Node(form, tree, "Special Keys", null).Nodes.Cast<TreeNode>();
                    Assert.Equal("Print Screen", special.Single(n => (int)n.Tag == 0xE037).Text);
                }
            }
        }

        [Fact]
        public void KeyMappedToDisableKeyIsListedAsDisableKey()
        {
            SetScancodeMap(Map(0x0000, 0x3A));
            using (var form = Open())
            {
                Assert.Equal(new[] { new[] { "Caps Lock", "Disable Key" } }, Rows(form));
            }
        }
    }
}

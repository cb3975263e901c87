/*
 * Checks that ResourceSkpeeperManager finds an image and an icon by name in the resources
 * assembly, and returns null rather than throwing for an unknown image name.
 */
using Valnetor.PCsKeeper.Resources;
using Xunit;

namespace Valnetor.PCsKeeper.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void GetImage_and_GetIcon_read_the_Resources_assembly()
        {
            Assert.NotNull(ResourceSkpeeperManager.GetImage("btn_add_nor"));
            Assert.NotNull(ResourceSkpeeperManager.GetIcon("logo"));
            Assert.Null(ResourceSkpeeperManager.GetImage("no_such_image"));
        }
    }
}

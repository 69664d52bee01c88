using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MapTests
{
    [Fact]
    public void Placeholder()
    {
        Host.SetUp(1, false, null, null);
        Assert.Empty(MapEngine.Triggers);
    }
}

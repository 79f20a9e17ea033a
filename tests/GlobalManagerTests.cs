/*
 * Checks that getAllData returns two ArmsData rows and the same list object on a second call, and
 * that getSingleData finds the knife by id 2 and gives null for id 9.
 */
using Xunit;

public class GlobalManagerTests
{
    [Fact]
    public void ReadsATableFromResourcesAndFindsARowById()
    {
        var all = GlobalManager.getAllData<ArmsData>();
        Assert.Equal(2, all.Count);
        Assert.Same(all, GlobalManager.getAllData<ArmsData>());

        var knife = GlobalManager.getSingleData<ArmsData>(2);
        Assert.Equal(ArmsType.飞刀, knife.AT);
        Assert.Equal(3f, knife.Cooling);
        Assert.Null(GlobalManager.getSingleData<ArmsData>(9));
    }
}

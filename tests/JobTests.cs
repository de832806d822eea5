using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
    readonly StringWriter output = new();

    // Each test starts from empty PlayerPrefs and a freshly loaded scene.
    SingleLevel Menu()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        GameController.havenext = false;
        Program.Start(0);
        return (SingleLevel)Program.Script;
    }

    [Fact]
    public void MenuOpensWithLevelZeroUnlockedAndTheBanner()
    {
        var menu = Menu();
        Assert.False(menu.LockImages[0].activeSelf);
        Assert.True(menu.LevelText[0].activeSelf);
        Assert.True(menu.LockImages[1].activeSelf);
        Assert.False(menu.LevelText[1].activeSelf);
        Assert.True(menu.main.activeSelf);
        Assert.False(menu.levelspanel.activeSelf);
        Assert.Contains("Banner ad", output.ToString());
    }
}

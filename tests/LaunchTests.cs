/*
 * Checks that a first launch opens level 1 and a later launch the level last chosen, and that
 * unknown commands or hidden buttons only print a message.
 */
using Xunit;

public class LaunchTests : GameTest
{
    [Fact]
    public void FirstLaunchOpensLevelOneAndANewLaunchTheLastLevelPlayed()
    {
        Assert.Contains("  level: 1\n  next level: 2\n", Launch());
        Type("level 2");
        Assert.Contains("  level: 2\n  next level: 1\n", Launch());
    }

    [Fact]
    public void AnUnknownCommandOrAButtonNotShownChangesNothing()
    {
        Launch();
        Assert.Equal(Program.Help + "\n", Type("jump"));
        Assert.Equal("That button is not on the screen.\n", Type("claim"));
        Assert.Equal(PlayerController.State.stop, Car.state);
    }
}

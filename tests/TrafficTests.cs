/*
 * Checks traffic cars on their roads and what a crash into one brings: losing, continuing after a
 * rewarded ad, restarting, and pins fired by driving through them. Followers lists the path
 * followers on active objects, disabled ones included. Before traffic comes it holds only the
 * car's own follower, which the tests read as Followers[0].
 */
using System.Linq;
using PathCreation.Examples;
using UnityEngine;
using Xunit;

public class TrafficTests : GameTest
{
    private static PathFollower[] Followers => Object.FindObjectsOfType<PathFollower>();

    /// <summary>
    /// Crash drives until the car's follower is disabled, which the tests take as the moment of the
    /// hit.
    /// </summary>
    private string Crash()
    {
        Launch("tap", "hold");
        return Until(() => !Followers[0].enabled);
    }

    [Fact]
    public void TrafficCarsComeAtRandomGapsDriveTheirRoadAndGoAtItsEnd()
    {
        Launch("wait 0.9");
        Assert.Single(Followers);
        // The first traffic car appears between 0.9 and 1.04 s after launch at x 34, and it leaves
        // the scene with y near -7.
        Assert.Contains("traffic: (34.0, 7.", Type("wait 0.14"));
        GameObject first = Followers[1].gameObject;
        Assert.InRange(Object.FindObjectOfType<CarSpawner>().spawnRate, 0.6f, 1.6f);
        Until(() => !Engine.objects.Contains(first));
        Assert.InRange(first.transform.position.y, -7.1f, -6.9f);
    }

    [Fact]
    public void AHitLosesTheLevel()
    {
        Assert.Contains("ads: AdMob interstitial\nads: Unity Ads interstitial\ncar at", Crash());
        // The car that was hit is the disabled follower that is neither the player's nor one
        // carrying DisableFollowerOnCrash.
        PathFollower hit = Followers.Single(f => !f.enabled && f.GetComponent<DisableFollowerOnCrash>() == null && f != Followers[0]);
        float gap = (Car.transform.position - hit.transform.position).magnitude;
        Assert.NotNull(Find("Crash effect(Clone)"));
        Assert.Contains("not following\npanels: \n", Type("wait 0.98"));
        Assert.Contains("panels: lose panel\n", Type("wait 0.02"));
        Assert.True((Car.transform.position - hit.transform.position).magnitude > gap);
        Assert.True(Car.GetComponent<Rigidbody2D>().rotation > 0 && hit.GetComponent<Rigidbody2D>().rotation > 0);
    }

    [Fact]
    public void ContinueAfterAnAdPutsTheCarBackOnItsRoadWithoutItsColliderForThreeSeconds()
    {
        Crash();
        string printed = Type("wait 1", "continue");
        Assert.Contains("ads: AdMob rewarded video\nads: Unity Ads rewarded video\ncar at", printed);
        Assert.EndsWith("panels: \n", printed.Substring(0, printed.LastIndexOf("  level")));
        Assert.True(Followers[0].enabled && Car.transform.position.y == 0 && Car.currentSpeed > 5);
        Assert.True(Object.FindObjectOfType<CameraFollow>().follow);
        // After one second of waiting and then continue, the collider is still off 2.96 s later
        // and back on 0.02 s after that.
        Type("wait 2.96");
        Assert.False(Car.carCollider.enabled);
        Type("wait 0.02");
        Assert.True(Car.carCollider.enabled);
    }

    [Fact]
    public void RestartReloadsTheLevel()
    {
        Crash();
        string printed = Type("wait 1", "restart");
        printed = printed.Substring(printed.LastIndexOf("car at"));
        Assert.StartsWith("car at (0.0, 0.0), speed 0.00, stop", printed);
        Assert.Contains("in progress bar: 0/2\n  done bar: 0/2\n", printed);
        Assert.Contains("riders: Rider 1 waiting at (6.0, 1.5), Rider 2 waiting at (22.0, 1.5)\n", printed);
        Assert.Equal(0, GameManager.instance.money);
    }

    [Fact]
    public void DrivingThroughAPinFiresItOnceAndItGoesASecondLater()
    {
        Launch("tap");
        // The pin prints its animation and sound once. It stays in the scene until about a second
        // later and prints nothing more meanwhile.
        Assert.Contains("Pin animation: Activate\nsound: pin\n", Until(() => Object.FindObjectOfType<Pin>() == null));
        string printed = Type("wait 0.98");
        Assert.NotNull(Find("Pin"));
        Type("wait 0.02");
        Assert.Null(Find("Pin"));
        Assert.DoesNotContain("pin", printed);
    }
}

/*
 * Drives the first level with typed commands (tap, hold, release, wait) and checks the car's
 * state, speed, brake lights, skid lines and camera, and the riders at stations, their fares and
 * the finish. Each test starts from Launch, and each Type or Until returns only what was printed
 * since the previous call, so each Contains checks just that stretch of play.
 */
using UnityEngine;
using Xunit;
using static PlayerController.State;

public class DriveTests : GameTest
{
    [Fact]
    public void HoldBeforeTapIsOnlyRecordedAndTapStartsTheDrive()
    {
        // A hold before the first tap leaves the car in stop. Only the tap starts it, and 0.3 s
        // later it is decelerating at a speed between 0.9 and 1.
        Launch("hold", "wait 0.5");
        Assert.Equal(stop, Car.state);
        Assert.Contains("panels: \n", Type("tap", "wait 0.3"));
        Assert.Equal(decelerate, Car.state);
        Assert.InRange(Car.currentSpeed, 0.9f, 1f);
    }

    [Fact]
    public void PedalSpeedsUpBrakesAndDrawsSkidLinesThatStay()
    {
        Launch("tap", "hold", "wait 0.4");
        Assert.True(Car.currentSpeed > 5.9f && !Car.breakLights.activeSelf && Car.audioSource.pitch > 1.1f);
        // A second brake appends two more lines of three points after the two empty ones, and the
        // first pair is still there.
        Assert.Contains("skid lines: 3 points, 3 points, 0 points, 0 points\n", Type("release", "wait 0.3"));
        Assert.True(Car.currentSpeed < 1.2f && Car.breakLights.activeSelf);
        Assert.Contains("skid lines: 3 points, 3 points, 0 points, 0 points, 3 points, 3 points\n", Type("hold", "wait 0.2", "release", "wait 0.3"));
        Assert.InRange(Camera.main.transform.position.x, Car.transform.position.x - 0.6f, Car.transform.position.x);
    }

    [Fact]
    public void TheCarStopsAtAStationWhoseRiderWalksToItAndBoardsOnce()
    {
        Launch("tap", "hold");
        // Until lets at most 3000 frames of 0.02 s pass. If the car never stops, it returns after
        // 60 s of game time and the assertion fails on the printed text.
        Assert.Contains("Rider 1 walking", Until(() => Car.state == stop));
        string printed = Until(() => Car.state != stop);
        Assert.Contains("sound: door", printed);
        Assert.Contains("in progress bar: 1/2", printed);
        Assert.Contains("Rider 1 riding", printed);
        Assert.False(Object.FindObjectOfType<Station>().isActive);
    }

    [Fact]
    public void ARiderWithAStartTextShowsItForTwoSecondsAndOneWithAnEmptyTextShowsNothing()
    {
        Launch("tap", "hold");
        Assert.Contains("panels: start message\n  start message text: To the station, please!", Until(() => Car.state == stop));
        Assert.Contains("panels: start message\n", Type("wait 1.96"));
        Assert.Contains("panels: \n", Type("wait 0.04"));
        Until(() => Car.transform.position.x > 20 && Car.state == stop);
        Assert.DoesNotContain("start message", Until(() => Car.state != stop));
    }

    [Fact]
    public void ARiderGetsOffAtTheNextStationSaysAPhraseAndPays()
    {
        Launch("tap", "hold");
        Until(() => Car.state == stop && Car.pasanger != null);
        Assert.DoesNotContain("popup", Type("wait 0.48"));
        // The fare appears between 0.48 and 0.5 s after the stop: 250 goes to money and the done
        // bar moves to 1/2.
        Assert.Contains("popup(Clone): +250\n  in progress bar: 1/2\n  done bar: 1/2", Type("wait 0.02"));
        Assert.Equal(250, GameManager.instance.money);
        Assert.Contains("bubble(Clone): ", Type("wait 0.3"));
        Assert.Contains(Object.FindObjectOfType<PasangerPhrase>().text.text, PhrasesManager.instance.phrases);
        Assert.NotEqual(stop, Car.state);
        Assert.Contains("Rider 1 delivered at (14.0, 1.5)", Type("wait 2"));
    }

    [Fact]
    public void TheFinishWinsTheLevel()
    {
        Launch("tap");
        string printed = Until(() => !Object.FindObjectOfType<CameraFollow>().follow);
        Assert.Contains("sound: finish\nads: AdMob interstitial\nads: Unity Ads interstitial\ncar at (39.", printed);
        Assert.Contains("panels: \n", printed);
        printed = Type("wait 1");
        Assert.Contains("panels: won panel\n", printed);
        Assert.Contains("won title: LEVEL 1 COMPLETED!\n  won money: $500\n", printed);
    }

    [Fact]
    public void BothBarsCountTheLevelsRidersAndTheCounterHasADividerEach()
    {
        // Two riders in the level give two dividers on the counter.
        Assert.Contains("in progress bar: 0/2\n  done bar: 0/2\n  dividers: 2\n", Launch());
    }
}

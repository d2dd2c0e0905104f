/*
 * Checks the intro zoom CamSozeDecrease and the follow rig Camera2DFollow together with
 * CameraShake. Intro builds a zoom with its own camera, a tutorial flowers component at a given
 * stage, a flowers object shown or hidden, and a start position of (1, 2, -10). The zoom is
 * expected to run only on tutorial stage 1 with the flowers shown. The rig follows only while its
 * cat flag is set, and a shake offsets the camera and then returns it to where it rests.
 */
using UnityEngine;
using Xunit;

public class CameraTests
{
    static CamSozeDecrease Intro(int stage, bool flowersShown)
    {
        CamSozeDecrease intro = Scene.Make<CamSozeDecrease>();
        intro.cam = Scene.Make<Camera>();
        intro.a_Flower = Scene.Make<A_Flowers_Tutor>();
        intro.a_Flower.stage = stage;
        intro.worldFlowers = new GameObject("flowers");
        intro.worldFlowers.SetActive(flowersShown);
        intro.startposcam = new Vector3(1, 2, -10);
        return intro;
    }

    [Fact]
    public void IntroZoomStartsWideOnTheFirstTutorialStageAndEasesIn()
    {
        Engine.NewScene();
        CamSozeDecrease intro = Intro(1, true);
        Engine.Tick();
        // On the first frame the zoom starts wide: size just under 14 and camera scale about 2.5.
        // It then eases in and is still above 7 after 171 frames, then sits exactly at size 7 and
        // scale 1 ten frames later.
        Assert.InRange(intro.cam.orthographicSize, 13.9f, 14);
        Assert.InRange(intro.cam.transform.localScale.x, 2.5f, 2.6f);
        Assert.Equal(new Vector3(1, 2, -10), intro.transform.position);
        Engine.Tick(170);
        Assert.True(intro.cam.orthographicSize > 7);
        Assert.InRange(intro.cam.transform.localScale.x, 1.001f, 1.1f);
        Engine.Tick(10);
        Assert.Equal(7, intro.cam.orthographicSize);
        Assert.Equal(new Vector3(1, 1, 1), intro.cam.transform.localScale);
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(1, false)]
    public void IntroZoomIsSkippedOnOtherStagesOrWithoutTheFlowers(int stage, bool flowersShown)
    {
        Engine.NewScene();
        CamSozeDecrease intro = Intro(stage, flowersShown);
        Engine.Tick();
        // When the zoom is skipped, the camera keeps size 5 and the object stays at the origin
        // instead of taking startposcam.
        Assert.Equal(5, intro.cam.orthographicSize);
        Assert.Equal(new Vector3(0, 0, 0), intro.transform.position);
    }

    [Fact]
    public void CameraFollowsWithItsShiftsWhileCatAndShakesAroundItsRest()
    {
        Engine.NewScene();
        Camera2DFollow rig = Scene.Make<Camera2DFollow>();
        rig.transform.position = new Vector3(0, 0, -10);
        rig.target = new GameObject("target").transform;
        rig.target.position = new Vector3(10, 0, 0);
        rig.damping = 0.1f;
        rig.xshift = 1;
        rig.yshift = 2;
        Camera cam = Scene.Camera(3, 4);
        // While cat is false, twenty frames leave the rig where it was.
        Engine.Tick(20);
        Assert.Equal(new Vector3(0, 0, -10), rig.transform.position);
        rig.cat = true;
        Engine.Tick(100);
        // The rig settles on the target plus its shifts, so x is 10 + 1 = 11 and y is 0 + 2 = 2,
        // while z keeps its -10.
        Assert.Equal(11, rig.transform.position.x, 2);
        Assert.Equal(2, rig.transform.position.y, 2);
        Assert.Equal(-10, rig.transform.position.z);

        // After one frame the camera sits off its rest at (3, 4) by no more than 0.5 on each axis.
        // Ten frames later it is back at rest exactly.
        CameraShake.Shake(0.2f, 0.5f, CameraShake.ShakeMode.XY);
        Engine.Tick();
        Vector3 shaken = cam.transform.position;
        Assert.NotEqual(new Vector3(3, 4, 0), shaken);
        Assert.InRange(shaken.x, 2.5f, 3.5f);
        Assert.InRange(shaken.y, 3.5f, 4.5f);
        Engine.Tick(10);
        Assert.Equal(new Vector3(3, 4, 0), cam.transform.position);
    }
}

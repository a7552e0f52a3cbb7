/*
 * Loads scene 1, feeds mouse and movement axes for a number of frames, and checks yaw, pitch,
 * camera switching and field of view against worked values. The asserted numbers all fit an orbit
 * turn of two degrees per frame of full input.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
    static CameraController Orbit { get { return Find<CameraController>(); } }

    /// <summary>
    /// Read from euler angles, so a pitch below zero shows as 360 plus it, as 315 stands for -45.
    /// </summary>
    static float Pitch { get { return Orbit.pivot.rotation.eulerAngles.x; } }

    [Fact]
    public void Job5_MouseOrbitsTheCameraAndAFixedCameraTakesOverInItsZone()
    {
        Load(1);
        Hold("Mouse X", 1f, 30);
        // Thirty frames of Mouse X give 60 degrees of yaw, two a frame.
        Assert.Equal(60f, Orbit.pivot2.eulerAngles.y, 1);
        Assert.True(Orbit.transform.position.x < -4f);
        Hold("Vertical", 1f, 20);
        Assert.True(HeroAt.x > 1f);
        // Moving on a heading of yaw 60 goes sin 60 in x for every cos 60 in z, so z is x times
        // tan 30, about 0.577.
        Assert.Equal(HeroAt.x * 0.577f, HeroAt.z, 1);

        Load(1);
        CamChanger zone = Put<CamChanger>(new Vector3(0f, 1f, 5f), 3f);
        zone.camM = Camera.main;
        zone.cam1 = Scenes.Make("Fixed camera", new Vector3(5f, 5f, 5f)).AddComponent<Camera>();
        CameraPoint point = Scenes.Add<CameraPoint>(zone.cam1.gameObject);
        point.playerOne = Hero.gameObject;
        point.pivot2 = Orbit.pivot2;
        Scenes.Fill();
        Hold("Vertical", 1f, 40);
        Assert.True(zone.cam1.enabled);
        Assert.False(zone.camM.enabled);
        Assert.False(Orbit.main);
        Frames(2);
        Assert.Equal(zone.cam1.transform.rotation.eulerAngles.y, Orbit.pivot2.eulerAngles.y, 1);
        Hero.transform.position = new Vector3(0f, 1f, 20f);
        Frames(1);
        Assert.True(zone.camM.enabled);
        Assert.True(Orbit.main);

        Hero.transform.position = new Vector3(0f, 1f, 5f);
        Frames(1);
        // After hideMe the fixed camera stays on through 98 frames. The main camera returns on the
        // 99th, by which time the zone has been moved out to x 9999.
        zone.hideMe();
        Frames(98);
        Assert.True(zone.cam1.enabled);
        Frames(1);
        Assert.True(zone.camM.enabled);
        Assert.False(point.main);
        Assert.Equal(9999f, zone.transform.position.x);
    }

    [Fact]
    public void PitchClampsFarAndCloseUpAndInvertYFlipsIt()
    {
        Load(1);
        GameObject wall = Scenes.Box("Wall", new Vector3(0f, 1f, -0.9f), new Vector3(10f, 10f, 0.4f), false);
        Frames(60);
        Assert.True(Vector3.Distance(Orbit.transform.position, HeroAt) < 1.3f);
        Assert.False(Orbit.playerTorso.activeSelf);
        Hold("Mouse Y", -1f, 30);
        Assert.Equal(30f, Pitch, 1);
        UnityEngine.Object.Destroy(wall);
        Frames(3);
        Assert.True(Orbit.playerTorso.activeSelf);

        Hold("Mouse Y", 1f, 40);
        // At two degrees a frame, 40 frames up from 30 would reach -50, so 315 (that is -45) is
        // the lower limit once the wall is gone. The 80 frames back would pass 65, the upper
        // limit.
        Assert.Equal(315f, Pitch, 1);
        Hold("Mouse Y", -1f, 80);
        Assert.Equal(65f, Pitch, 1);
        Click("Invert Y");
        Hold("Mouse Y", 1f, 10);
        // With Invert Y on, positive input pushes against the upper limit and stays at 65. Ten
        // frames of negative input then drop the pitch by 20 to 45.
        Assert.Equal(65f, Pitch, 1);
        Hold("Mouse Y", -1f, 10);
        Assert.Equal(45f, Pitch, 1);
    }

    [Fact]
    public void VortexPadDipsTheCameraAndWidensTheViewThenRecovers()
    {
        Load(1);
        Pillow pad = Put<Pillow>(HeroAt);
        pad.playerOne = Hero.gameObject;
        pad.camera = Orbit.gameObject;
        pad.vortex = true;
        pad.speed = 40;
        Scenes.Fill();
        Frames(1);
        Assert.True(Hero.anim.GetBool("springy"));
        Frames(30);
        Assert.True(Camera.main.fieldOfView > 100f);
        Frames(60);
        Assert.Equal(0f, Orbit.downShift);
        Assert.True(Camera.main.fieldOfView < 61f);
    }

    [Fact]
    public void Job5_OlderCameraOrbitsThePivotAndStaysAboveTheHero()
    {
        Load(1);
        GameObject cameraObject = Scenes.Make("Old camera", new Vector3(0f, 3f, -6f));
        CameraControllerBroken old = Scenes.Add<CameraControllerBroken>(cameraObject);
        old.playerOne = Hero.gameObject;
        old.targetPlayer = Hero.transform;
        old.rotateSpeed = 2f;
        old.setFov = 5f;
        Scenes.Fill();
        Hold("Mouse X", 1f, 45);
        Assert.Equal(90f, old.pivot.eulerAngles.y, 1);
        // Turning the camera's offset (0, 0, -6) by 90 degrees about y gives (-6, 0, 0), so its x
        // lands at -6.
        Assert.Equal(-6f, cameraObject.transform.position.x, 1);
        Hold("Mouse Y", -1f, 60);
        Assert.Equal(45f, old.pivot.eulerAngles.x, 1);
        Assert.True(cameraObject.transform.position.y >= HeroAt.y);
    }
}

/*
 * Drives the City level through the Play host, which scripts taps, held keys and pedals, axis
 * values, mouse moves, messages and waits, then checks components found on named scene objects.
 * Most tests begin from Play.City(). CityBuilt stops one 0.02 s frame into level 1, so a test can
 * change fields or names and let the next frame's Start calls see them. Gm reaches the game
 * manager singleton, which tests both read and set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The City level as played: start, driving, views, the loader rig, the props, SweepCar.Test01.
public class GameTests
{
    static MyGameManager Gm => MyGameManager.GetInstance();
    /// <summary>
    /// The range is inclusive: want 10 with tol 0.5 passes anything from 9.5 to 10.5.
    /// </summary>
    static void Near(float want, float got, float tol = 0.05f) => Assert.InRange(got, want - tol, want + tol);
    /// <summary>
    /// Passes when the Euclidean distance is strictly under 0.05, and the failure message shows
    /// both vectors.
    /// </summary>
    static void Near(Vector3 want, Vector3 got) => Assert.True(Vector3.Distance(want, got) < 0.05f, "want " + want + ", got " + got);

    // Main menu → level 1, one frame: the City is built, no Start has run yet.
    static void CityBuilt() { Play.Start(); Play.Do("tap start", "tap level01", "wait 0.02"); }

    // ---------- start and driving ----------

    [Fact]
    public void LevelStart_ControlOnlyOnceBrushesAreDown()
    {
        Play.Start();
        Play.Do("tap start", "tap level01", "wait 1");
        Arrow arrow = Play.Get<Arrow>("Arrow");
        Assert.NotNull(Play.Find("Level(Clone)"));
        // One second in, control is still off and the arrow sits at preset 1.
        Assert.False(Gm.isCanControll);
        Near(arrow.initPoses[1], arrow.transform.localPosition);
        // At about 2.1 s in all, control is on, the view is Camera1 and the arrow points at the
        // first dust target.
        Play.Do("wait 1.1");
        Assert.True(Gm.isCanControll);
        Assert.True(arrow.isShow);
        Assert.Equal("Camera1", Play.Get<SmoothFollow>("Main Camera").cameraName);
        Near(arrow.initPoses[0], arrow.transform.localPosition); // Camera1's arrow preset
        Assert.Equal("dust01", arrow.target.name);
    }

    [Fact]
    public void Driving_PedalsGearWheelAxisAndEngineSound()
    {
        Play.City();
        Car car = Play.Get<Car>("car");
        Play.Do("down gas");
        // Gas drives both front wheels at full maxMoto and leaves the back brake at zero.
        Assert.Equal(car.maxMoto, car.wfl.motorTorque);
        Assert.Equal(car.maxMoto, car.wfr.motorTorque);
        Assert.Equal(0, car.wbl.brakeTorque);
        Assert.True(car.motoSound.isPlaying);
        // After a tap of R and then gas, the front torque is negative 0.5 s later, so the tap
        // reverses the drive.
        Play.Do("up gas", "tap R", "down gas", "wait 0.5");
        Assert.Equal(-car.maxMoto, car.wfr.motorTorque);
        Play.Do("up gas", "down brake");
        Assert.Equal(100, car.nowCarBreakToque);
        Assert.True(car.leftLight.enabled && car.rightLight.enabled);
        Play.Do("up brake");
        // Letting go of the brake leaves no motor torque, holds the back wheels at carBreakToque
        // and turns the lights off.
        Assert.Equal(0, car.wfl.motorTorque);
        Assert.Equal(car.carBreakToque, car.wbr.brakeTorque);
        Assert.False(car.leftLight.enabled || car.rightLight.enabled);
        float vol = car.motoSound.volume;
        Play.Do("wait 0.1");
        Assert.True(car.motoSound.isPlaying && car.motoSound.volume < vol); // fading
        Play.Do("wait 1");
        Assert.False(car.motoSound.isPlaying);

        // Touch wheel: 30° left of the wheel → -30/90 of the car's 30°.
        Play.Do("mouse 0", "down wheel", "mouse -30", "wait 0.1");
        // The third argument rounds both values to three decimal places before they are compared.
        Assert.Equal(-10, car.wfl.steerAngle, 3);
        Assert.Equal(-10, car.wfr.steerAngle, 3);
        Play.Do("up wheel", "wait 0.5");
        Assert.Equal(0, car.wfl.steerAngle, 3);

        // PC: the Horizontal axis steers.
        Gm.isPC = true;
        Play.Do("axis Horizontal -1");
        // This is read while the axis is still -1, before the next step sets it back to 0.
        float steer = car.wfr.steerAngle;
        Play.Do("axis Horizontal 0");
        Assert.Equal(-car.maxSteer, steer);
    }

    [Fact]
    public void ChangeView_CyclesCamera2Camera3Camera1()
    {
        Play.City();
        SmoothFollow sf = Play.Get<SmoothFollow>("Main Camera");
        Arrow arrow = Play.Get<Arrow>("Arrow");
        string[] cams = { "Camera2", "Camera3", "Camera1" };
        // This runs parallel to cams and gives the arrow preset expected for each view. Starting
        // from Camera1, three taps come back round to Camera1 and preset 0.
        int[] presets = { 1, 2, 0 };
        for (int i = 0; i < 3; i++)
        {
            Play.Do("tap changeView");
            Assert.Equal(cams[i], sf.cameraName);
            Assert.Equal(sf.ReturnCamera(cams[i]).distance, sf.distance);
            Near(arrow.initPoses[presets[i]], arrow.transform.localPosition);
            Near(arrow.initScales[presets[i]], arrow.transform.localScale);
        }
    }

    // ---------- loader rig ----------

    [Fact]
    public void LoaderKeys_FRTurnJib_GTTurnBucket()
    {
        Play.City();
        Transform jib = Play.Find("craneJib").transform, bucket = Play.Find("shovels").transform;
        Play.Do("key F down", "wait 0.5", "key F up", "wait 0.5"); // 20°/s, stops on release
        // Half a second of F turns the jib 10°, and the half second after release adds nothing.
        Near(10, jib.localEulerAngles.x, 0.5f);
        Play.Do("key R down", "wait 0.25", "key R up");
        Near(5, jib.localEulerAngles.x, 0.5f);
        Play.Do("key G down", "wait 0.5", "key G up", "wait 0.5");
        Near(10, bucket.localEulerAngles.z, 0.5f);
        Play.Do("key T down", "wait 0.25", "key T up");
        Near(5, bucket.localEulerAngles.z, 0.5f);
        Near(5, jib.localEulerAngles.x, 0.5f);
    }

    [Fact]
    public void CollectOrOutRubbish_SetsDirsFlagsAndCamera1()
    {
        Play.City();
        CraneJib cj = Play.Get<CraneJib>("craneJib");
        Shovels sv = Play.Get<Shovels>("shovels");
        SmoothFollow sf = Play.Get<SmoothFollow>("Main Camera");
        // The keys leave both parts idle at dir 0; the view goes to Camera2.
        Play.Do("key F down", "key G down", "key F up", "key G up", "tap changeView", "send loader CollectRubish");
        // The message moves the view from Camera2 back to Camera1 and sets both parts to dir -1
        // and active.
        Assert.Equal("Camera1", sf.cameraName);
        Assert.Equal(-1, cj.dir);
        Assert.Equal(-1, sv.dir);
        Assert.True(cj.isActive && sv.isActive);

        Play.Do("key F down", "key G down", "key F up", "key G up", "tap changeView");
        // Called on the component: TestMoveCar.OutRubish, on the same object, sets its own dir.
        CollectOrOutRubbish co = Play.Get<CollectOrOutRubbish>("loader");
        co.OutRubish();
        Assert.Equal("Camera1", sf.cameraName);
        // OutRubish gives the bucket dir 2 and stops it, while the jib keeps dir -1 and stays
        // active.
        Assert.Equal(2, sv.dir);
        Assert.Equal(-1, cj.dir);
        Assert.True(cj.isActive && co.isOutRubish);
        Assert.False(sv.isActive);
    }

    [Fact]
    public void TestMoveCar_StartSetsCollectDirs_NoDrivingWhileCollecting()
    {
        CityBuilt();
        CraneJib cj = Play.Get<CraneJib>("craneJib");
        Shovels sv = Play.Get<Shovels>("shovels");
        Car loader = Play.Get<Car>("loader");
        // These are set before Start runs, so the -1 values checked below can only come from
        // Start.
        cj.dir = sv.dir = 0;
        Play.Do("axis Vertical 1", "axis Horizontal 1", "wait 0.1");
        // Both values are read while the axes are held at 1, and the loader still has no torque or
        // steering.
        float torque = loader.wfl.motorTorque, steer = loader.wfl.steerAngle;
        Play.Do("axis Vertical 0", "axis Horizontal 0");
        Assert.Equal(-1, cj.dir);
        Assert.Equal(-1, sv.dir);
        Assert.Equal(0, torque);
        Assert.Equal(0, steer);
    }

    // ---------- props ----------

    [Fact]
    public void TrafficLight_CyclesOnDoubledTimes()
    {
        Play.City(); // ~2.5 s in: yellow, 2 s doubled to 4
        TrafficLightControl tl = Play.Get<TrafficLightControl>("trafficLight");
        Assert.Equal(1, tl.currentLightIndex);
        Assert.True(Play.Find("yellow").activeSelf);
        Play.Do("wait 2"); // green, 5 s doubled to 10
        Assert.Equal(2, tl.currentLightIndex);
        Assert.True(Play.Find("green").activeSelf && !Play.Find("yellow").activeSelf);
        // Green lasts 10 s. For it to hold through this 9 s wait and end within the next 1 s, it
        // must have come on between 1 and 2 s into the first wait.
        Play.Do("wait 9");
        Assert.Equal(2, tl.currentLightIndex);
        Play.Do("wait 1");
        Assert.True(tl.RedLightState);
        Assert.True(Play.Find("red").activeSelf && !Play.Find("green").activeSelf);
    }

    [Fact]
    public void Go_ReadyThenGo_DestroyedTwoSecondsLater()
    {
        Play.City();
        tk2dTextMesh text = Play.Get<tk2dTextMesh>("go");
        Play.Do("send go ActiveReady");
        Assert.Equal("READY!!!", text.text);
        Near(Vector3.one, text.transform.localScale);
        Play.Do("wait 2.1", "send go ActiveGo");
        Assert.Equal("GO!!!", text.text);
        Assert.Equal(1, text.color.a); // READY's fade undone
        // The object is still there after 1.9 s and gone by 2.1 s.
        Play.Do("wait 1.9");
        Assert.NotNull(Play.Find("go"));
        Play.Do("wait 0.2");
        Assert.Null(Play.Find("go"));
    }

    [Fact]
    public void Wheels_SitOneRadiusAboveGround_HangWhenLifted()
    {
        Play.City();
        string[] wheels = { "fl", "fr", "bl", "br" };
        foreach (string w in wheels)
        {
            WheelCollider wc = Play.Get<wheelbang>("wheel" + w).CorrespondingCollider;
            // On the ground, each visual wheel sits at its collider's x and z, one radius up from
            // y 0.
            Near(new Vector3(wc.transform.position.x, wc.radius, wc.transform.position.z), Play.Find("wheel" + w).transform.position);
        }
        Play.Do("move car 0 3 20");
        foreach (string w in wheels)
        {
            WheelCollider wc = Play.Get<wheelbang>("wheel" + w).CorrespondingCollider;
            // When lifted, each wheel hangs suspensionDistance straight below its collider.
            Near(wc.transform.position - Vector3.up * wc.suspensionDistance, Play.Find("wheel" + w).transform.position);
        }
    }

    [Fact]
    public void SweepCarTest01_DrivesAfterBrushDelay_ThenNotWork()
    {
        Play.City();
        Play.Do("move trafficLight -5 0 15 270"); // bb faces -x
        Transform car = Play.Find("car").transform, water = Play.Find("water").transform;
        // The target is the traffic light, turned to face -x, and 10 and -2 feed the end point
        // checked below.
        Play.Get<SweepCar>("car").Test01(Play.Find("trafficLight").transform, 10, -2);
        Play.Do("wait 1.9");
        Near(Vector3.zero, car.position); // waits outSpeed + downSpeed
        Play.Do("wait 8");
        // At 9.9 s in all, the car is moving along -x but has not reached the end, and the water
        // is still at full scale.
        Assert.InRange(car.position.x, -11.9f, -1);
        Assert.Equal(Vector3.one, water.localScale);
        Play.Do("wait 7.3");
        Near(new Vector3(-12, 0, 0), car.position); // bb.forward * 10 + (-2, 0, 0)
        Near(270, car.eulerAngles.y);
        Assert.Equal(Vector3.zero, water.localScale); // NotWork
    }

    // ---------- rules ----------

    [Fact]
    public void JibAndBucketClamps_HoldAcrossZero()
    {
        Play.City();
        CraneJib cj = Play.Get<CraneJib>("craneJib");
        Shovels sv = Play.Get<Shovels>("shovels");
        cj.minRotation_x = sv.minRotation_z = -20; // a range across 0: -10° reads back as 350°
        Play.Do("key R down", "key T down", "wait 0.5");
        // R and T lower at 20°/s, so half a second gives -10°.
        Near(350, cj.transform.localEulerAngles.x, 1);
        Near(350, sv.transform.localEulerAngles.z, 1);
        Play.Do("wait 1.5", "key R up", "key T up");
        // Two seconds in all would reach -40°, but the clamp holds both at -20°, which reads as
        // 340.
        Near(340, cj.transform.localEulerAngles.x);
        Near(340, sv.transform.localEulerAngles.z);
        Play.Do("key F down", "key G down", "wait 3", "key F up", "key G up");
        // Three seconds of raising from -20° would pass 30°, and both stop there.
        Near(30, cj.transform.localEulerAngles.x);
        Near(30, sv.transform.localEulerAngles.z);
    }

    [Fact]
    public void ArrowTargets_FollowNameNumbers_NotCreationOrder()
    {
        CityBuilt();
        GameObject first = Play.Find("dust01"), third = Play.Find("dust03");
        // This swaps the names of the first and third dust objects before Start runs.
        first.name = "dust03";
        third.name = "dust01";
        Play.Do("wait 0.02"); // Arrow.Start
        Assert.Equal(new[] { "dust01", "dust02", "dust03" }, Gm.arrowTargets.Select(t => t.name));
        // The arrow aims at the object now named dust01, which was created third.
        Assert.Same(third.transform, Play.Get<Arrow>("Arrow").target);
        Assert.Equal(3, Gm.curLevelTotalNum);
    }
}

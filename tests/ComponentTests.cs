/*
 * Checks the camera, cannons, sprite sheet, audio and effect pool by building a new world with
 * GameWorld.New, moving the engine clock with Step and Run, and reading the values that result.
 * Each test starts with GameWorld.New because it resets the engine, the saved data and the
 * singletons that earlier tests changed. Cannon<T> builds a cannon by hand, and Aimed checks its
 * reported angle, its barrel rotation and its x position together. The expected numbers are traced
 * from the fixed speeds the helpers set.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static UnityEngine.EngineHost;

/// <summary>Tests of the camera, cannons, sprite sheet, audio and effects the game places.</summary>
public class ComponentTests
{
    /// <summary>
    /// Name of the effect that both effect tests load, show and remove.
    /// </summary>
    const string Fx = "Effect_jiesuojiesuo";

    /// <summary>
    /// Builds a cannon on a new object with a barrel child, plus one path point for each x at y 1.
    /// Both mobile kinds get speed 2, so Cannon&lt;CannonMobile&gt;(0, 4) moves one unit for every
    /// half second along the path (0,1,0) to (4,1,0).
    /// </summary>
    static T Cannon<T>(params float[] pathX) where T : CannonBase
    {
        var go = new GameObject("cannon");
        // The 20° base tilt makes the barrel's world rotation differ from the plain aim angle, so
        // the AxialEuler comparison in Aimed checks real work.
        go.transform.rotation = Quaternion.Euler(0, 0, 20);
        T cannon = go.AddComponent<T>();
        cannon.m_barrel = new GameObject("barrel");
        cannon.m_barrel.transform.parent = go.transform;
        var path = new List<Transform>();
        foreach (float x in pathX) path.Add(new GameObject("p").transform);
        for (int i = 0; i < pathX.Length; i++) path[i].position = new Vector3(pathX[i], 1, 0);
        // The two mobile kinds keep their path and speed in different fields, so each is set
        // through its own cast.
        if (cannon is CannonMobile m) { m.m_cannon = go; m.m_path = path; m.m_speed = 2; }
        if (cannon is CannonAimAndMobile b) { b.m_cannon = go; b.m_path = path; b.m_speedMobile = 2; }
        return cannon;
    }

    /// <summary>
    /// Checks three things: the angle to three decimals, the barrel within 0.01° of AxialEuler
    /// applied to a z turn of minus the angle, and the x position, which defaults to 0.
    /// </summary>
    static void Aimed(CannonBase cannon, float angle, float x = 0)
    {
        Assert.Equal(angle, cannon.GetCurrentAngle(), 3);
        Assert.True(Quaternion.Angle(cannon.AxialEuler(Quaternion.Euler(0, 0, -angle)), cannon.m_barrel.transform.rotation) < 0.01f);
        Assert.Equal(x, cannon.transform.position.x, 3);
    }

    /// <summary>START widens 1 to 5 as the backdrop clears, OVER the reverse; ENLARGE, NARROW go to m_sizeMin, m_sizeMax.</summary>
    [Fact]
    public void CameraZooms()
    {
        GameWorld.New();
        CameraController cam = GameApp.GetSingleton().GetState<GameState>(StateNames.GAME).GetGameController.m_cameraController;
        Camera camera = Camera.main;
        // After one 0.05 s frame the size is still 1.5 and the backdrop is opaque. Two seconds
        // later the backdrop is clear and the size has reached about 5.
        Step(0.05f);
        Material back = cam.m_cameraBackGround.GetComponent<Renderer>().material;
        Assert.Equal(1.5f, camera.orthographicSize, 3);
        Assert.Equal(1f, back.color.a);
        Run(2);
        Assert.Equal(0f, back.color.a);
        Assert.InRange(camera.orthographicSize, 4.95f, 5f);
        cam.SwitchCameraSizeType(CameraSizeType.OVER);
        Step(0.05f);
        Assert.Equal(4.9f, camera.orthographicSize, 3);
        Run(2);
        Assert.Equal(1f, back.color.a);
        // The bounds are set before the switch, so ENLARGE settles at 2 and NARROW at 6.
        cam.m_sizeMin = 2;
        cam.m_sizeMax = 6;
        cam.SwitchCameraSizeType(CameraSizeType.ENLARGE);
        Run(2);
        Assert.Equal(2f, camera.orthographicSize, 2);
        cam.SwitchCameraSizeType(CameraSizeType.NARROW);
        Run(2);
        Assert.Equal(6f, camera.orthographicSize, 2);
    }

    /// <summary>SHAKE shakes and returns; a round keeps it 2 above cannon or player; unlistened only zoom runs.</summary>
    [Fact]
    public void CameraFollowsAndShakes()
    {
        GameWorld.New();
        GameController game = GameApp.GetSingleton().GetState<GameState>(StateNames.GAME).GetGameController;
        CameraController cam = game.m_cameraController;
        Transform camera = cam.transform;
        Step(0.05f);
        cam.SwitchCameraType(CameraType.SHAKE);
        Step(0.05f);
        // The shake moves the camera off its rest at (0,0,-10), and one second later it is back
        // exactly.
        Assert.False(camera.position == new Vector3(0, 0, -10));
        Run(1);
        Assert.True(camera.position == new Vector3(0, 0, -10));

        Host.Execute("tap PlayButton");
        // With the cannon at (3,6), the camera settles at x 0 and y 6 + 2 = 8. LOOKPLAYER then
        // tracks the player's y 20 up to 22.
        game.GetPlayerController.GetCurrentCannonBase().transform.position = new Vector3(3, 6, 0);
        Run(2);
        Assert.True(Vector3.Distance(camera.position, new Vector3(0, 8, -10)) < 0.01f);
        cam.SwitchCameraType(CameraType.LOOKPLAYER);
        game.GetPlayerController.transform.position = new Vector3(1, 20, 0);
        Run(2);
        Assert.True(Vector3.Distance(camera.position, new Vector3(0, 22, -10)) < 0.01f);

        // With listening off, the camera stays at y 22 while the player moves to 30, but the OVER
        // size change still runs.
        cam.m_isListen = false;
        cam.SwitchCameraSizeType(CameraSizeType.OVER);
        game.GetPlayerController.transform.position = new Vector3(1, 30, 0);
        Run(1);
        Assert.Equal(22f, camera.position.y, 2);
        Assert.True(cam.GetComponent<Camera>().orthographicSize < 5);
    }

    /// <summary>CannonFixed aims at m_angle; CannonAim sweeps toward m_endAngle, turning at each bound; Stop holds, Play goes on.</summary>
    [Fact]
    public void CannonsAim()
    {
        GameWorld.New();
        var fixedCannon = Object.Instantiate(ResourcesManager.Load<GameObject>("Prefab/Game/Cannon/CannonFixed")).GetComponent<CannonFixed>();
        fixedCannon.transform.rotation = Quaternion.Euler(0, 0, 15);
        fixedCannon.m_angle = 30;
        // Play aims the fixed cannon at once, with no frame stepped.
        fixedCannon.Play();
        Aimed(fixedCannon, 30);

        CannonAim aim = Cannon<CannonAim>();
        aim.ResetToBeginning();
        aim.Play();
        // The trace implies 10° per second: from 10 it reaches 50 in 4 s, turns at that bound and
        // shows 45 half a second later.
        Run(4, 0.5f);
        Aimed(aim, 50);
        Step(0.5f);
        Aimed(aim, 45);
        aim.Stop();
        Run(1, 0.5f);
        Aimed(aim, 45);
        aim.Play();
        // After the stop holds 45, 3.5 s more brings it down to 10. The next half second turns it
        // back up to 15.
        Run(3.5f, 0.5f);
        Aimed(aim, 10);
        Step(0.5f);
        Aimed(aim, 15);
        aim.ResetToEnding();
        Aimed(aim, 50);
        aim.m_barrel.AddComponent<LineRenderer>();
        // With the bounds swapped the sweep runs downward, so 2 s from 50 gives 30.
        aim.m_startAngle = 50;
        aim.m_endAngle = 10;
        aim.ResetToBeginning();
        aim.Play();
        Run(2, 0.5f);
        Aimed(aim, 30);
        Assert.Null(aim.GetComponentInChildren<LineRenderer>());
    }

    /// <summary>CannonMobile goes along m_path and back, Stop pauses, Play resumes; CannonAimAndMobile also aims; after a reset Play starts over.</summary>
    [Fact]
    public void CannonsMove()
    {
        GameWorld.New();
        CannonMobile mobile = Cannon<CannonMobile>(0, 4);
        mobile.m_angle = 25;
        // The far-off position shows that ResetToBeginning moves the cannon onto the first path
        // point at x 0.
        mobile.transform.position = new Vector3(9, 9, 0);
        mobile.ResetToBeginning();
        Aimed(mobile, 25, 0);
        mobile.Play();
        Step(0.5f);
        mobile.Stop();
        // Half a second of play gives x 1, and the following second of Stop keeps it there.
        Run(1, 0.5f);
        Aimed(mobile, 25, 1);
        mobile.Play();
        Step(0.5f);
        Aimed(mobile, 25, 2);
        // From x 2 it reaches 4 after one second and comes back half a unit, ending at 3.
        Run(1.5f, 0.5f);
        Aimed(mobile, 25, 3);
        mobile.Stop();
        // After a reset, Play starts over from x 0, so half a second again gives x 1.
        mobile.ResetToBeginning();
        mobile.Play();
        Step(0.5f);
        Aimed(mobile, 25, 1);

        CannonAimAndMobile both = Cannon<CannonAimAndMobile>(0, 4);
        both.ResetToEnding();
        Aimed(both, 50, 4);
        both.ResetToBeginning();
        Aimed(both, 10, 0);
        both.Play();
        // After 1.5 s from (10°, x 0) the cannon is at 25° and x 3. The stop holds both values.
        Run(1.5f, 0.5f);
        both.Stop();
        Run(1, 0.5f);
        Aimed(both, 25, 3);
        both.Play();
        // One more second raises the angle to 35 and runs x up to 4 and back to 3.
        Run(1, 0.5f);
        Aimed(both, 35, 3);
        both.Stop();
        both.ResetToBeginning();
        both.Play();
        Step(0.5f);
        Aimed(both, 15, 1);
    }

    /// <summary>Frames step at fps over the grid; loop restarts, once holds; bad names and clips are ignored.</summary>
    [Fact]
    public void SpriteSheetPlays()
    {
        GameWorld.New();
        var go = new GameObject("role");
        // Only the eye material's offset is expected to change; the body's stays zero.
        Material body = new Material("body"), eye = new Material("lian_eye");
        go.AddComponent<Renderer>().materials = new[] { eye, body };
        var sheet = go.AddComponent<AnimationSpriteSheet>();
        sheet.fps = 10;
        sheet.m_clips.Add(new SpriteClip { m_clipName = "blink", m_clipLoop = ClipLoop.loop, m_startFrame = 1, m_endFrame = 3 });
        sheet.m_clips.Add(new SpriteClip { m_clipName = "close", m_startFrame = 5, m_endFrame = 7 });
        sheet.m_clips.Add(new SpriteClip { m_clipName = "bad", m_startFrame = 6, m_endFrame = 8 });
        // Decodes the offset on a 4 by 2 grid as column * 2 + row, with y above 0 read as row 0.
        // For example (0.25, 0) gives 1 * 2 + 1 = 3. The factor 4.01 keeps values such as 0.75 * 4
        // from rounding down to the wrong column.
        int Frame() => (int)(eye.mainTextureOffset.x * 4.01f) * 2 + (eye.mainTextureOffset.y > 0 ? 0 : 1);
        var frames = new List<int>();
        // At fps 10, each 0.1 s step is one frame. Without any Play call, the frames cycle through
        // blink's frames 1 to 3.
        for (int i = 0; i < 7; i++)
        {
            Step(0.1f);
            frames.Add(Frame());
        }
        Assert.Equal(new[] { 2, 3, 1, 2, 3 }, frames.GetRange(2, 5));
        Assert.Equal(new Vector2(0.25f, 0), eye.mainTextureOffset);
        Assert.Equal(Vector2.zero, body.mainTextureOffset);

        // The close clip shows frame 5 at once and holds at 7, since it was not set to loop.
        sheet.Play("close");
        Assert.Equal(5, Frame());
        Run(1, 0.1f);
        Assert.Equal(7, Frame());
        Assert.True(sheet.IsPlaying("close") && !sheet.IsPlaying("blink"));

        sheet.Play("blink");
        // An unknown name, and a clip that ends at frame 8 beyond the eight cells, both leave
        // blink playing.
        sheet.Play("nope");
        sheet.Play("bad");
        Assert.True(sheet.IsPlaying("blink"));
        Run(0.3f, 0.1f);
        Assert.Equal(3, Frame());
    }

    /// <summary>One-shots overlap at the effect volume and go once played; EffectAudio plays; the track loops, is replaced, set, stopped.</summary>
    [Fact]
    public void AudioPlays()
    {
        GameWorld.New();
        AudioPlayer player = AudioPlayer.Builder();
        AudioUtil.setAudio(0.5f);
        player.PlayAudio("Pack/Music/Button", 0.8f);
        AudioUtil.PlayAudio("Pack/Music/NewBestWave");
        AudioSource[] sources = player.GetComponentsInChildren<AudioSource>();
        // Index 0 is the looping track on the player itself, so the two one-shots are at 1 and 2.
        // Their volumes are 0.5 * 0.8 = 0.4 and 0.5.
        Assert.Equal(new[] { 0.4f, 0.5f }, new[] { sources[1].volume, sources[2].volume });
        Assert.True(sources[1].isPlaying && sources[2].isPlaying);
        var effect = new GameObject("fx").AddComponent<EffectAudio>();
        effect.audioClip = ResourcesManager.Load<AudioClip>("Pack/Music/Button");
        // EffectAudio plays its clip within one frame, as a fourth source.
        Step(0.1f);
        Assert.Same(effect.audioClip, player.GetComponentsInChildren<AudioSource>()[3].clip);
        Run(0.2f);
        // Once played, the one-shot sources are gone and only the track remains.
        Assert.Single(player.GetComponentsInChildren<AudioSource>());

        AudioSource track = player.GetComponent<AudioSource>();
        AudioUtil.PlaySound("Pack/Music/Button");
        // The second PlaySound replaces the first clip on the same looping track.
        AudioUtil.PlaySound("Pack/Music/libaoshousuo");
        Run(1);
        Assert.True(track.isPlaying && track.loop);
        Assert.Equal("libaoshousuo", track.clip.name);
        AudioUtil.setSound(0.3f);
        Assert.Equal(0.3f, track.volume);
        player.StopSound();
        Assert.False(track.isPlaying);
    }

    /// <summary>Saved volumes are read at the start; their defaults are saved on the first run.</summary>
    [Fact]
    public void AudioVolumes()
    {
        GameWorld.New();
        // A first run saves the default of 1 for each volume.
        Assert.Equal(new[] { 1f, 1f, 1f }, new[] { PlayerPrefs.GetFloat("EffectValue"), PlayerPrefs.GetFloat("MusicValue"), PlayerPrefs.GetFloat("SpeakValue") });
        GameWorld.New(saved: () => { PlayerPrefs.SetFloat("EffectValue", 0.2f); PlayerPrefs.SetFloat("MusicValue", 0.3f); PlayerPrefs.SetFloat("SpeakValue", 0.4f); });
        AudioPlayer player = AudioPlayer.Builder();
        Assert.Equal(new[] { 0.2f, 0.3f, 0.4f }, new[] { player.audioVolume, player.soundVolume, player.voiceVolume });
    }

    /// <summary>An effect waits inactive under the controller, shows at a place and parent, comes back; remove, add again.</summary>
    [Fact]
    public void EffectsPool()
    {
        GameWorld.New();
        EffectController effects = EffectController.Builder();
        effects.AddEffect(Fx);
        GameObject fx = effects.GetEffectByName(Fx);
        // The home state is inactive, under the controller and at local zero.
        void Home() => Assert.True(!fx.activeSelf && fx.transform.parent == effects.transform && fx.transform.localPosition == Vector3.zero);
        Home();
        Transform parent = new GameObject("p").transform;
        effects.ActiveEffect(Fx, true, new Vector3(3, 4, 0), Quaternion.Euler(0, 0, 30), parent);
        Assert.True(fx.activeInHierarchy && fx.transform.parent == parent);
        Assert.True(fx.transform.position == new Vector3(3, 4, 0) && Quaternion.Angle(Quaternion.Euler(0, 0, 30), fx.transform.rotation) < 0.01f);
        // Deactivating sends the effect home even though a parent is passed.
        effects.ActiveEffect(Fx, false, new Vector3(3, 4, 0), Quaternion.identity, parent);
        Home();
        Run(1.5f);
        Assert.True(effects.ActiveEffect(Fx, true, Vector3.one, Quaternion.identity, parent).GetComponent<ParticleSystem>().isPlaying);
        effects.CloseAllEffect();
        Home();
        // Removing destroys the pooled object, so after a frame the old reference compares equal
        // to null while the new add is found by name.
        effects.RemoveEffect(Fx);
        effects.AddEffect(Fx);
        Step(0.05f);
        Assert.True(fx == null && effects.GetEffectByName(Fx) != null);
    }

    /// <summary>AutoDestory removes a started effect after delayTime; unknown names give null.</summary>
    [Fact]
    public void EffectsDestroyed()
    {
        GameWorld.New();
        EffectController effects = EffectController.Builder();
        effects.AddEffect(Fx);
        GameObject fx = effects.ActiveEffect(Fx, true, Vector3.zero, Quaternion.identity);
        // The effect still exists at 1.95 s and is gone by 2.05 s.
        Run(1.95f);
        Assert.True(fx != null);
        Run(0.1f);
        Assert.True(fx == null);
        // An unknown name returns null instead of throwing.
        Assert.Null(effects.ActiveEffect("nope", true));
    }
}

/*
 * Runs small scene scripts inside level 1 and checks what they produce after a number of frames.
 * The scripts are FPSCounter's text, two Lightning animators, CursorVisible, PlayerDance, the
 * runner's loop through its points, and AudioPaused's music. Each test adds its objects with
 * Scenes.Add, sets their fields and calls Scenes.Fill before running the frames it checks.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PiecesTests : GameTest
{
    [Fact]
    public void Job12_ScenePiecesRunTheirCounterLightningCursorAndDance()
    {
        Load(1);
        FPSCounter counter = Scenes.Add<FPSCounter>(new GameObject("FPS"));
        counter.refresh = 0.5f;
        Lightning first = Scenes.Add<Lightning>(new GameObject("Lightning"));
        Lightning second = Scenes.Add<Lightning>(new GameObject("Lightning"));
        first.gameObject.AddComponent<Animator>();
        second.gameObject.AddComponent<Animator>();
        Scenes.Add<CursorVisible>(new GameObject("Cursor"));
        PlayerDance dance = Scenes.Add<PlayerDance>(new GameObject("Dancer"));
        Scenes.Fill();
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        // State 3 should reach the dancer's animator as its integer parameter state.
        dance.state = 3;
        Frames(40);
        // The expected text is built from the same smoothDeltaTime, so the check holds whatever
        // the frame time is.
        Assert.Equal((int)(1f / Time.smoothDeltaTime) + " FPS", counter.m_Text.text);
        Assert.Equal("Lightning", first.animator.stateName);
        Assert.InRange(first.animator.normalizedTime, 0f, 1f);
        // The two Lightning animators end at different normalizedTime values, so they do not play
        // in step.
        Assert.NotEqual(first.animator.normalizedTime, second.animator.normalizedTime);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Equal(3, dance.anim.GetInteger("state"));
    }

    [Fact]
    public void RunnerWalksItsSixPointsInALoop()
    {
        Load(1);
        runner walker = Scenes.Add<runner>(new GameObject("Runner"));
        Transform[] points = new Transform[7];
        // Seven points on a circle of radius 10 at angles 0 to 6 radians, all below 2π, so no two
        // share a position and each arrival matches exactly one index.
        for (int i = 0; i < 7; i++) { points[i] = Scenes.Make("Point " + i, new Vector3(Mathf.Cos(i), 0f, Mathf.Sin(i)) * 10f).transform; }
        walker.point0 = points[0];
        walker.point1 = points[1];
        walker.point2 = points[2];
        walker.point3 = points[3];
        walker.point4 = points[4];
        walker.point5 = points[5];
        walker.point6 = points[6];
        walker.moveTo = points[0].position;
        Scenes.Fill();
        // moveTo starts at point 0, and state1 sets the walk going.
        walker.state1();
        List<int> visited = new List<int>();
        for (int frame = 0; frame < 300; frame++)
        {
            Frames(1);
            // Records an index only when the walker stands exactly on a point and it differs from
            // the last one recorded, so standing several frames on a point counts once.
            int at = System.Array.FindIndex(points, p => p.position == walker.transform.position);
            if (at >= 0 && (visited.Count == 0 || visited[visited.Count - 1] != at)) { visited.Add(at); }
        }
        // The order wraps from 5 back to 0 and 1; point6 is assigned but never reached in these 8
        // stops, so the loop has six points.
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 0, 1, 2 }, visited.GetRange(0, 8));
        Assert.Equal(1, walker.anim.GetInteger("state"));
    }

    [Fact]
    public void MusicFadesInPausesOnPauseFollowsTheSliderAndFadesOnLevelChange()
    {
        Load(1);
        AudioPaused music = Find<AudioPaused>();
        Frames(60);
        Assert.True(music.musicSource.isPlaying);
        // After 60 frames the fade-in has reached music_vol 0.4 to two decimal places, and the
        // slider shows the same value.
        Assert.Equal(0.4f, music.musicSource.volume, 2);
        Assert.Equal(0.4f, music.volumeSlider.value);
        music.volumeSlider.value = 0.8f;
        // Invoked by hand after setting the value; the volume then moves to 0.8 over 60 frames.
        music.volumeSlider.onValueChanged.Invoke();
        Frames(60);
        Assert.Equal(0.8f, music.musicSource.volume, 2);

        Frames(10);
        Input.PressKey(KeyCode.Escape);
        Frames(40);
        // The music stops while paused and plays again one frame after Continue.
        Assert.False(music.musicSource.isPlaying);
        Click("Continue");
        Frames(1);
        Assert.True(music.musicSource.isPlaying);
        Frames(60);
        Assert.Equal(0.8f, music.musicSource.volume, 2);
        Click("Exit level");
        // 49 frames into leaving the level, the same AudioPaused object is still there, faded to
        // 0.05 or less and stopped.
        Frames(49);
        Assert.Same(music, Find<AudioPaused>());
        Assert.True(music.musicSource.volume <= 0.05f);
        Assert.False(music.musicSource.isPlaying);
    }
}

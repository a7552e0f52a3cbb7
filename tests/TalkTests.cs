/*
 * Tests the Dialogs and SpooderDialog talk triggers. Talk puts a 3-unit Dialogs box on the hero
 * with one step per camera index given, each step holding an English and a Russian line. It then
 * runs a frame, so the talk starts with the hero inside it. The tests page through with Fire1 and
 * check the text box, the cameras and whether the hero can move.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TalkTests : GameTest
{
    static Dialogs Talk(params int[] cameras)
    {
        Dialogs talk = Put<Dialogs>(HeroAt, 3f);
        talk.playerOne = Hero.gameObject;
        talk.camM = Camera.main;
        List<string>[] lines = { talk.dialog0 = new List<string>(), talk.dialog1 = new List<string>(),
            talk.dialog2 = new List<string>(), talk.dialog3 = new List<string>() };
        // Step i gets "Line i" and "Строка i"; bld_lnge picks which one shows.
        for (int i = 0; i < cameras.Length; i++) { lines[i].AddRange(new[] { "Line " + i, "Строка " + i }); }
        talk.switchCamera0 = cameras[0];
        // Steps past the given cameras keep empty line lists and get -2.
        talk.switchCamera1 = cameras.Length > 1 ? cameras[1] : -2;
        talk.switchCamera2 = cameras.Length > 2 ? cameras[2] : -2;
        talk.switchCamera3 = cameras.Length > 3 ? cameras[3] : -2;
        Scenes.Fill();
        Frames(1);
        return talk;
    }

    [Fact]
    public void Job10_AOneLineTalkShowsItsLineFreezesTheHeroAndEnds()
    {
        GameManager.bld_lnge = 1;
        Load(1);
        Dialogs talk = Talk(0);
        // Standing in range scales the dialogue prompt to 0.7.
        Assert.Equal(new Vector3(0.7f, 0.7f, 0.7f), talk.dialButton.transform.localScale);
        Press("Fire1");
        Assert.Equal("Строка 0", talk.dialogBox.text);
        Assert.Equal(1f, talk.dialBox.color.a);
        Assert.True(talk.dialShit.activeSelf);
        Assert.True(talk.cam0.enabled);
        Assert.False(talk.camM.enabled);
        // The hero cannot move while a line is shown.
        Hold("Vertical", 1f, 20);
        Assert.Equal(0f, HeroAt.z);

        // The second press on a one-line talk closes it: empty text, transparent box and the main
        // camera back.
        Press("Fire1");
        Assert.Equal(string.Empty, talk.dialogBox.text);
        Assert.Equal(0f, talk.dialBox.color.a);
        Assert.True(talk.camM.enabled);
        Assert.False(talk.cam0.enabled);
        Hold("Vertical", 1f, 20);
        Assert.True(HeroAt.z > 0.5f);
    }

    [Fact]
    public void AFourStepTalkRunsEachStepAndTheFifthPressCloses()
    {
        Load(1);
        Dialogs talk = Talk(0, 1, 0, 1);
        for (int step = 0; step < 4; step++)
        {
            // A press and 21 frames per step; cam0 or cam1 comes on as that step's switchCamera
            // value says.
            Press("Fire1", 21);
            Assert.Equal("Line " + step, talk.dialogBox.text);
            Assert.Equal(step % 2 == 0, talk.cam0.enabled);
            Assert.Equal(step % 2 == 1, talk.cam1.enabled);
            Assert.True(Hero.inDialog);
        }
        // The fifth press closes the talk and sets dial back to 0.
        Press("Fire1", 21);
        Assert.False(Hero.inDialog);
        Assert.True(talk.camM.enabled);
        Assert.Equal(0, talk.dial);
    }

    [Fact]
    public void SpiderTalkDependsOnTheKidsFound()
    {
        Load(1);
        SpooderDialog talk = Put<SpooderDialog>(new Vector3(0f, 1f, 10f));
        talk.MyTextArea = "Find my kids";
        talk.MyTextArea1 = "Thank you";
        Scenes.Fill();
        Hero.transform.position = talk.transform.position;
        Frames(1);
        Assert.Equal("Find my kids", talk.dialogBox.text);
        Hero.transform.position = Vector3.zero;
        Frames(1);
        Assert.Equal(string.Empty, talk.dialogBox.text);
        // With kidsters at 2 the spider shows its second text; leaving clears the text either way.
        Manager.kidsters = 2;
        Hero.transform.position = talk.transform.position;
        Frames(1);
        Assert.Equal("Thank you", talk.dialogBox.text);
    }
}

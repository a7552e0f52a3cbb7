/*
 * Tests level 1's pickups, HUD counters, gates, chest, door and level exit. Most tests place
 * trigger boxes on the hero's forward path with Put and Ahead and then walk the hero through them
 * or move it onto them directly. Counts live in GameManager's static fields and show in keyText,
 * linksText, burgersText and cashText, so tests check both fields and texts. Where a trigger must
 * react again, the hero is moved away for a frame and back, so it leaves and re-enters. Reloading
 * level 1 checks that pickups already taken are gone from the start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests : GameTest
{
    /// <summary>
    /// A point on the hero's forward line at ground height 1, z units from the start.
    /// </summary>
    static Vector3 Ahead(float z)
    {
        return new Vector3(0f, 1f, z);
    }

    /// <summary>
    /// A helper spider, registered as Manager.spoo, on a Rigidbody without gravity so it does not
    /// fall; SpooderKid pickups count into its kids.
    /// </summary>
    static Spooder HelperSpider()
    {
        Spooder spider = Put<Spooder>(new Vector3(50f, 1f, 50f));
        spider.gameObject.AddComponent<Rigidbody>().useGravity = false;
        spider.isHelper = true;
        spider.pnt1 = new Vector3(50f, 1f, 60f);
        Manager.spoo = spider.gameObject;
        return spider;
    }

    [Fact]
    public void Job6_PickupsCountOnTheHudAndTakenOnesStayGone()
    {
        Load(1);
        // A cash pickup on the hero is still there 4 frames in and gone after 6.
        Put<CashPickupStay>(HeroAt).value = 5;
        Put<CrystalPickup>(Ahead(9f)).id = 0;
        Put<Link>(Ahead(12f)).id = 0;
        Put<BurgerPickup>(Ahead(15f)).value = 1;
        Put<CrystalMoney>(Ahead(18f)).value = 500;
        Put<SpooderKid>(Ahead(21f));
        Spooder spider = HelperSpider();
        Scenes.Fill();
        Frames(4);
        Assert.NotNull(Named("CashPickupStay"));
        Frames(2);
        Assert.Null(Named("CashPickupStay"));

        Hold("Vertical", 1f, 100);
        // The single key, like the 50 cash counted below, comes from level 1's own path; the
        // Russian HUD test sees both with nothing placed.
        Assert.Equal("Keys: 1 / 5", Manager.keyText.text);
        Assert.Equal("Links: 1 / 3", Manager.linksText.text);
        Assert.Equal("1 / 10", Manager.psd_crystl.text);
        Hold("Vertical", 1f, 100);
        Assert.Equal("Artefacts: 1", Manager.burgersText.text);
        // After the SpooderKid, keyText switches to the spider count and spider.kids is 1.
        Assert.Equal("Spooders: 1 / 2", Manager.keyText.text);
        Assert.Equal(1, spider.kids);
        Frames(60);
        // 5 + 50 + 500 = 555 once the counter has caught up.
        Assert.Equal("Cash: 555", Manager.cashText.text);

        // Reloaded with the same ids: crystal 0 and link 0 are already taken, so they are removed
        // on the first frame, and the CrystalMoney goes too.
        Load(1);
        Put<CrystalPickup>(Ahead(9f)).id = 0;
        Put<Link>(Ahead(12f)).id = 0;
        Put<CrystalMoney>(Ahead(18f));
        Scenes.Fill();
        Frames(1);
        Assert.Null(Named("CrystalPickup"));
        Assert.Null(Named("Link"));
        Assert.Null(Named("CrystalMoney"));
        // The crystal bridge is scaled to zero with fewer crystals and to 1 once crystals is 10.
        Assert.Equal(Vector3.zero, Manager.crystalBridge.transform.localScale);
        GameManager.crystals = 10;
        Frames(1);
        Assert.Equal(new Vector3(1f, 1f, 1f), Manager.crystalBridge.transform.localScale);
    }

    [Fact]
    public void CashCounterCountsUpSnappingNearTheTargetAndSnapsDown()
    {
        Load(1);
        Manager.AddCash(100);
        List<string> shown = new List<string>();
        for (int i = 0; i < 60; i++)
        {
            Frames(1);
            shown.Add(Manager.cashText.text);
        }
        // The counter does not step by one per frame: the first frame already shows 17 of 100.
        Assert.Equal("Cash: 17", shown[0]);
        // No frame of the 60 shows 99, so near the target the counter jumps straight to it.
        Assert.DoesNotContain("Cash: 99", shown);
        Assert.Equal("Cash: 100", shown[59]);
        // Going down is not animated: 40 shows on the next frame.
        GameManager.cash = 40;
        Frames(1);
        Assert.Equal("Cash: 40", Manager.cashText.text);
    }

    [Fact]
    public void HudTextsInRussianAndTheKidCounterClearsPastTwo()
    {
        GameManager.bld_lnge = 1;
        Load(1);
        HelperSpider();
        Scenes.Fill();
        Hold("Vertical", 1f, 100);
        Assert.Equal("Ключи: 1 из 5", Manager.keyText.text);
        Assert.Equal("Налик: 50", Manager.cashText.text);
        // AddLink(2) raises the link count to 1, not by 2.
        Manager.AddLink(2);
        Assert.Equal("Звенья: 1 из 3", Manager.linksText.text);
        // AddBurger(2) and then one removeBurger leave 1 artefact.
        Manager.AddBurger(2);
        Manager.removeBurger();
        Assert.Equal("Артефакты: 1", Manager.burgersText.text);
        // Two kids show 2 of 2; a third clears keyText.
        Manager.AddKids();
        Manager.AddKids();
        Assert.Equal("Павуки: 2 из 2", Manager.keyText.text);
        Manager.AddKids();
        Assert.Equal(string.Empty, Manager.keyText.text);
    }

    [Fact]
    public void Job7_PlacedArtefactsAndThreeLinksOpenTheGate()
    {
        Load(1);
        // Walking 200 frames picks up both artefacts, places them in the two stones (burgers back
        // to 0), takes links 0 to 2 at z 16 to 20, and then opens the gate, whose object is gone.
        Put<BurgerPickup>(Ahead(8f)).value = 1;
        Put<BurgerPickup>(Ahead(10f)).value = 1;
        ArtefactChecker stone = Put<ArtefactChecker>(Ahead(12f));
        Put<ArtefactChecker>(Ahead(14f));
        for (int i = 0; i < 3; i++) { Put<Link>(Ahead(16f + 2f * i)).id = i; }
        Gater gate = Put<Gater>(Ahead(24f));
        Scenes.Fill();
        Hold("Vertical", 1f, 200);
        Assert.Equal("Artefacts: 0", Manager.burgersText.text);
        Assert.True(stone.chainAni.GetBool("burgerIncerted"));
        Assert.True(gate.chainAni.GetBool("open"));
        Assert.Null(Named("Gater"));
    }

    [Fact]
    public void GaterHintsUntilItsNeedsAreMetAndArtefactCheckerWaitsForAnArtefact()
    {
        Load(1);
        Gater gate = Put<Gater>(Ahead(5f));
        ArtefactChecker stone = Put<ArtefactChecker>(Ahead(10f));
        Scenes.Fill();
        // With nothing collected the gate gives its first hint; leaving clears it.
        Hero.transform.position = Ahead(5f);
        Frames(1);
        Assert.StartsWith("Судя по всему", gate.dialogBox.text);
        Hero.transform.position = Ahead(0f);
        Frames(1);
        Assert.Equal(string.Empty, gate.dialogBox.text);
        // Holding one artefact, the gate stays silent and shut.
        Manager.AddBurger(2);
        Manager.removeBurger();
        Hero.transform.position = Ahead(5f);
        Frames(1);
        Assert.Equal(string.Empty, gate.dialogBox.text);
        Assert.False(gate.open);

        // With the artefact removed again and the hero re-entering, the gate shows a different
        // text from its first hint and stays in the scene.
        Manager.removeBurger();
        Hero.transform.position = Ahead(0f);
        Frames(1);
        Hero.transform.position = Ahead(5f);
        Frames(1);
        Assert.StartsWith("Так-так", gate.dialogBox.text);
        Assert.NotNull(Named("Gater"));

        // With no artefact to place, the ArtefactChecker stays and sets nothing.
        Hero.transform.position = Ahead(10f);
        Frames(1);
        Assert.NotNull(Named("ArtefactChecker"));
        Assert.False(stone.burgerIncerted);
    }

    [Fact]
    public void ChestNeedsFiveKeysDoorTakesTheKeyCountAndSkytheOpensTheChainBox()
    {
        Load(1);
        Chest chest = Put<Chest>(Ahead(5f));
        chest.playerOne = Hero.gameObject;
        Door door = Put<Door>(Ahead(10f));
        Skythe skythe = Put<Skythe>(new Vector3(30f, 1f, 0f));
        skythe.value = 2;
        ChainBox box = Put<ChainBox>(new Vector3(30f, 1f, 5f), 1f, "ChainBox");
        box.gameObject.AddComponent<Rigidbody>().useGravity = false;
        Scenes.Fill();
        // Four keys do not open the chest; the fifth, after leaving and re-entering, gives the
        // hook and its HUD icon.
        Manager.AddKey(4);
        Hero.transform.position = Ahead(5f);
        Frames(1);
        Assert.False(Hero.hasHook);
        Hero.transform.position = Ahead(0f);
        Frames(1);
        Manager.AddKey(1);
        Hero.transform.position = Ahead(5f);
        Frames(2);
        Assert.True(Hero.hasHook);
        Assert.True(Hero.imgHook.enabled);
        Assert.True(chest.chestAni.GetBool("doesHasHook"));

        Hero.transform.position = Ahead(10f);
        Frames(1);
        // The door passes the key count, 5, to its animator.
        Assert.Equal(5, door.anim.GetInteger("keys"));

        // The ChainBox on the Skythe sets the box's state to 1, and the Skythe's value 2 takes the
        // keys from 5 to 7.
        box.transform.position = skythe.transform.position;
        Frames(2);
        Assert.Equal(1, box.anim.GetInteger("state"));
        Assert.Equal("Keys: 7 / 5", Manager.keyText.text);
    }

    [Fact]
    public void SixLinksFinishTheLevelAndTheExitLoadsTheNextScene()
    {
        // Build index 2 is registered so the exit can load it.
        SceneManager.Register(2, () => { });
        GameManager.links = 3;
        Load(1);
        nextlvl portal = Put<nextlvl>(Ahead(40f), 2f);
        portal.removeCase = 2;
        nextlvl early = Put<nextlvl>(Ahead(-40f), 2f);
        early.removeCase = 1;
        exit door = Put<exit>(Ahead(10f));
        alldone gate = Put<alldone>(Ahead(5f));
        gate.char0 = Scenes.Make("Runner 0", Ahead(60f));
        gate.char1 = Scenes.Make("Runner 1", Ahead(60f));
        Scenes.Add<runner>(gate.char0);
        Scenes.Add<runner>(gate.char1);
        gate.exit = door.gameObject;
        gate.nextllvl = portal.gameObject;
        Scenes.Fill();
        Frames(1);
        // With 3 links at load the removeCase 2 portal is moved above y 99999 and the removeCase 1
        // pad stays; at 2 links a new removeCase 1 pad is destroyed.
        Assert.True(portal.transform.position.y > 99999f);
        Assert.Contains(early.gameObject, Engine.Objects);
        GameManager.links = 2;
        nextlvl gone = Put<nextlvl>(Ahead(-50f), 2f);
        gone.removeCase = 1;
        Scenes.Fill();
        Frames(1);
        Assert.DoesNotContain(gone.gameObject, Engine.Objects);

        Hero.transform.position = Ahead(10f);
        Frames(1);
        // Without all links, the exit door only gives its text.
        Assert.StartsWith("Блин", door.dialogBox.text);
        Hero.transform.position = Ahead(5f);
        Frames(1);
        Assert.NotNull(Named("alldone"));
        // With 6 links and a re-entry into alldone, allDone is set, char0's runner gets state 1,
        // the portal comes back to z 40 and the exit then loads scene 2.
        GameManager.links = 6;
        Hero.transform.position = Ahead(0f);
        Frames(1);
        Hero.transform.position = Ahead(5f);
        Frames(1);
        Assert.True(GameManager.allDone);
        Assert.Equal(1, gate.char0.GetComponent<runner>().state);
        Assert.Equal(Ahead(40f), portal.transform.position);
        Hero.transform.position = Ahead(10f);
        Frames(1);
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
    }
}

/*
 * Drives PlayerController, the hero of level 1, through input and direct calls, and checks
 * walking, jumping, dashing, attacks, hearts, respawns, the hook and launch pads. It also covers
 * the older PlayerController_BeforeSlopes on a hand-built ground box. PlayerTests follows whole
 * play sequences, while PlayerRuleTests pins the counted rules: the 15-frame jump grace after
 * leaving ground, the 150 dash cooldown, the 15-frame hit immunity and the pause lock after a
 * dialogue. The hero stands at y 1 on level 1's ground and respawns at (0, 1, 0).
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void Job3_HeroWalksJumpsDashesAndAttacks()
    {
        Load(1);
        // 30 frames of forward input should carry the hero more than 2 units along z.
        Hold("Vertical", 1f, 30);
        Assert.True(HeroAt.z > 2f);
        Press("Jump", 10);
        Assert.True(HeroAt.y > 1.5f);
        Frames(60);
        // After the jump the hero is back at y 1, the ground height in level 1.
        Assert.Equal(1f, HeroAt.y, 3);

        float start = HeroAt.z;
        // Forward stays held through the dash, so the dash is measured against 10 frames of plain
        // walking.
        Input.SetAxis("Vertical", 1f);
        Frames(10);
        float walked = HeroAt.z - start;
        Press("Fire3", 10);
        // The 10 dash frames must cover more than twice the plain 10-frame walk; with 1 unit
        // walked, the dash frames must go over 2. dashText then reads 8.
        Assert.True(HeroAt.z - start - walked > 2f * walked);
        Assert.Equal("8", Hero.dashText.text);

        Input.SetAxis("Vertical", 0f);
        Frames(60);
        // hit goes to 1 on the press and back to 0 within 5 frames.
        Press("Fire1");
        Assert.Equal(1, Hero.anim.GetInteger("hit"));
        Frames(5);
        Assert.Equal(0, Hero.anim.GetInteger("hit"));
    }

    [Fact]
    public void Job4_HitsTakeHeartsUntilTheHeroDiesAndTheLevelReloads()
    {
        Load(1);
        // A BigTanookiFoot just in front hits the hero within two frames, which costs the fourth
        // heart and pushes the hero back below z -0.1.
        Put<BigTanookiFoot>(HeroAt + new Vector3(0f, 0f, 1f));
        Frames(2);
        Assert.False(Hero.heartImages[3].enabled);
        Assert.True(HeroAt.z < -0.1f);
        for (int i = 0; i < 3; i++)
        {
            // 16 frames between hits is past the 15-frame immunity, so each call costs a heart:
            // three more empty all four.
            Frames(16);
            Hero.ApplyKnockback(Vector3.zero);
        }
        Frames(1);
        Assert.True(Hero.anim.GetBool("dead"));
        float z = HeroAt.z;
        // The dead hero ignores input while the loading screen runs; 100 frames later level 1 has
        // reloaded, and the next frame restores every heart and the start position.
        Hold("Vertical", 1f, 100);
        Assert.Equal(z, HeroAt.z);
        Assert.True(Hero.loadingScreen.GetBool("load"));
        Frames(100);
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Frames(1);
        Assert.All(Hero.heartImages, image => Assert.True(image.enabled));
        Assert.Equal(new Vector3(0f, 1f, 0f), HeroAt);
    }
}

public class PlayerRuleTests : GameTest
{
    /// <summary>
    /// Moves the hero straight up with x and z unchanged, putting it in the air without a jump.
    /// </summary>
    void Lift(float height)
    {
        Hero.transform.position = new Vector3(HeroAt.x, height, HeroAt.z);
    }

    [Fact]
    public void JumpIsTakenForFifteenFramesAfterTheGroundAndFromAPressJustBeforeLanding()
    {
        Load(1);
        // Lifted to 30 the hero falls; 10 frames after leaving ground a jump is still taken and
        // jumpSpeed turns positive.
        Lift(30f);
        Frames(10);
        Press("Jump");
        Assert.True(Hero.jumpSpeed > 0f);

        Frames(60);
        Lift(30f);
        // 16 frames in the air is past the grace, so the press is ignored and jumpSpeed stays
        // negative while falling.
        Frames(16);
        Press("Jump");
        Assert.True(Hero.jumpSpeed < 0f);

        Frames(20);
        // At 1.3, just above the ground at 1, the press is kept, and the jump starts on landing
        // within 3 frames.
        Lift(1.3f);
        Press("Jump", 3);
        Assert.True(Hero.jumpSpeed > 0f);
    }

    [Fact]
    public void OnlyAGroundedDashStartsTheCooldownAndAnAirDashComesOncePerAirtime()
    {
        Load(1);
        // Without hasDash the press gives no speed and starts no cooldown.
        Hero.hasDash = false;
        Press("Fire3");
        Assert.Equal(0f, Hero.rushSpeed);
        Assert.Equal(0f, Hero.rushCountdown);
        Hero.hasDash = true;
        Press("Fire3");
        // A grounded dash starts rushCountdown at 150.
        Assert.Equal(150f, Hero.rushCountdown);
        Frames(200);
        Lift(30f);
        // An air dash sets rushSpeed to 9.75 and leaves the countdown at 0.
        Press("Fire3");
        Assert.Equal(0f, Hero.rushCountdown);
        Assert.Equal(9.75f, Hero.rushSpeed, 3);
        Frames(5);
        // A second air dash 5 frames later adds nothing, so the speed has already dropped below 9.
        Press("Fire3");
        Assert.True(Hero.rushSpeed < 9f);
    }

    [Fact]
    public void HitsWithinFifteenFramesAreIgnoredAndHeartsStopAtZero()
    {
        Load(1);
        Hero.ApplyKnockback(Vector3.zero);
        Frames(14);
        // The second hit 14 frames later falls inside the immunity: hearts go from 4 to 3 only,
        // image 3 is off and image 2 still on.
        Hero.ApplyKnockback(Vector3.zero);
        Assert.Equal(3, (int)Private(Hero, "hearts"));
        Assert.False(Hero.heartImages[3].enabled);
        Assert.True(Hero.heartImages[2].enabled);
        // Five more spaced hits against three hearts: the count stops at 0 and every heart image
        // is off.
        for (int i = 0; i < 5; i++)
        {
            Frames(16);
            Hero.ApplyKnockback(Vector3.zero);
        }
        Assert.Equal(0, (int)Private(Hero, "hearts"));
        Assert.DoesNotContain(Hero.heartImages, image => image.enabled);
    }

    [Fact]
    public void PausingWaitsTenFramesAfterADialogue()
    {
        Load(1);
        // Dialogue opened and closed one frame apart; Escape 9 frames after closing is refused and
        // Escape at 10 frames pauses.
        Hero.switchDialog();
        Frames(1);
        Hero.switchDialog();
        Frames(8);
        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.False(GameManager.paused);
        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.True(GameManager.paused);
    }

    [Fact]
    public void KillBoxWaterAndFallingRespawnAtTheLastCheckPoint()
    {
        Load(1);
        // A 2-unit CheckPoint at x 4, reached by walking right for 30 frames, stores (4, 1, 0).
        Put<CheckPoint>(new Vector3(4f, 1f, 0f), 2f);
        Put<KillBox>(new Vector3(0f, 1f, 20f)).playerOne = Hero.gameObject;
        Put<WaterBox>(new Vector3(0f, 1f, 30f)).playerOne = Hero.gameObject;
        Scenes.Fill();
        Hold("Horizontal", 1f, 30);
        Vector3 checkPoint = new Vector3(4f, 1f, 0f);
        Assert.Equal(checkPoint, Hero.checkPoint);

        // The KillBox sends the hero to the checkpoint within one frame.
        Hero.transform.position = new Vector3(0f, 1f, 20f);
        Frames(1);
        Assert.Equal(checkPoint, HeroAt);

        // The WaterBox acts with a delay: the hero is still away after 30 frames, at the
        // checkpoint by 40 and held there through 60 more.
        Hero.transform.position = new Vector3(0f, 1f, 30f);
        Frames(30);
        Assert.NotEqual(checkPoint, HeroAt);
        Frames(10);
        Assert.True(HeroAt == checkPoint);
        Frames(60);
        Assert.True(HeroAt == checkPoint);

        // At y -81 the hero respawns at the checkpoint in one frame.
        Hero.transform.position = new Vector3(0f, -81f, 0f);
        Frames(1);
        Assert.True(HeroAt == checkPoint);

        Hero.transform.position = new Vector3(500f, 50f, 0f);
        // Placed at (500, 50, 0), the hero has not respawned after 239 frames but has two frames
        // later.
        Frames(239);
        Assert.Equal(500f, HeroAt.x);
        Frames(2);
        Assert.True(HeroAt == checkPoint);
    }

    [Fact]
    public void HookPullsTheHeroAboveAnEnemyUntilItsReleaseFrame()
    {
        Load(1);
        // Release frame per bld_platform: 40 on 1, 50 on 2 and 70 on 0.
        foreach ((int platform, int release) in new[] { (1, 40), (2, 50), (0, 70) })
        {
            GameManager.bld_platform = platform;
            Load(1);
            Hero.giveHook();
            GameObject bee = Scenes.Box("Bee", HeroAt + new Vector3(0f, 0f, 1f), new Vector3(1f, 1f, 1f), true);
            bee.tag = "Enemy";
            // Fire2 with an Enemy-tagged box in front hooks it. Even after the box is destroyed,
            // the pull holds the hero at y 4 until release-1 frames from the press and lets go
            // within 3 more.
            Press("Fire2", 2);
            UnityEngine.Object.Destroy(bee);
            Frames(release - 3);
            Assert.Equal(4f, HeroAt.y, 3);
            Frames(3);
            Assert.True(HeroAt.y < 4f);
        }
    }

    [Fact]
    public void SpringVortexAndDashPadsLaunchTheHero()
    {
        Load(1);
        Pillow spring = Put<Pillow>(new Vector3(0f, 1f, 3f));
        spring.playerOne = Hero.gameObject;
        // With speed 100, standing in the Pillow raises the hero above 1.5 within 10 frames.
        spring.speed = 100;
        Vortex vortex = Put<Vortex>(new Vector3(0f, 1f, 40f), 4f);
        vortex.playerOne = Hero.gameObject;
        Put<DashInst>(new Vector3(0f, 1f, 80f)).playerOne = Hero.gameObject;
        Scenes.Fill();
        Hero.transform.position = new Vector3(0f, 1f, 3f);
        Frames(10);
        Assert.True(HeroAt.y > 1.5f);
        Frames(60);

        Hero.transform.position = new Vector3(0f, 1f, 40f);
        Frames(30);
        // The 4-unit Vortex lifts the hero above 3 within 30 frames.
        Assert.True(HeroAt.y > 3f);

        Hero.transform.position = new Vector3(0f, 1f, 80f);
        Frames(1);
        // Touching DashInst sets rushSpeed to the hero's rush value, compared to zero decimal
        // places.
        Assert.Equal(Hero.rush, Hero.rushSpeed, 0);
    }

    [Fact]
    public void Job3_OlderControllerWalksAndJumps()
    {
        // No scene is loaded; the test builds a 50 by 50 ground box and a CharacterController hero
        // by hand.
        Scenes.Box("Ground", new Vector3(0f, -0.5f, 0f), new Vector3(50f, 1f, 50f), false);
        GameObject hero = Scenes.Make("Player", new Vector3(0f, 1f, 0f));
        hero.AddComponent<CharacterController>();
        PlayerController_BeforeSlopes old = Scenes.Add<PlayerController_BeforeSlopes>(hero);
        old.moveSpeed = 8f;
        old.jumpForce = 20f;
        old.gravityScale = 1f;
        old.jumpPressedTime = 0.2f;
        old.playerModel = new GameObject("Model");
        Scenes.Fill();
        Hold("Vertical", 1f, 30);
        Assert.True(hero.transform.position.z > 2f);
        Press("Fire3", 3);
        // Fire3 leaves the older controller on the ground at y 1.
        Assert.Equal(1f, hero.transform.position.y);
        Press("Jump", 3);
        Assert.True(hero.transform.position.y > 1.2f);
        Frames(60);
        Assert.Equal(1f, hero.transform.position.y, 3);
    }
}

/*
 * Places enemies in scene 1 near the hero and wires their fields by hand. It then counts what they
 * spawn by name to check shooting, death, cash drops, removal and the spider's hops. Spawn
 * templates are built inactive, so only copies made from them are counted. Timers are checked
 * frame by frame, with GameManager.paused switched on and off.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    /// <summary>
    /// With gravity off, spawned shots keep a straight line. The template is inactive so that
    /// Copies leaves it out.
    /// </summary>
    static GameObject Prefab(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.AddComponent<Rigidbody>().useGravity = false;
        prefab.SetActive(false);
        return prefab;
    }

    static List<GameObject> Copies(string name)
    {
        // Only active objects count here. The stub's Instantiate makes copies active even from an
        // inactive template.
        return Engine.Objects.Where(o => o.name == name && o.activeSelf).ToList();
    }

    static AITanooki Tanooki(Vector3 position, int timer)
    {
        AITanooki tanooki = Put<AITanooki>(position, 1f, "NewEnemie");
        tanooki.playerOne = Hero.gameObject;
        tanooki.fire = Prefab("Fire");
        tanooki.cash = Prefab("Coin");
        tanooki.distancer = 20f;
        tanooki.timer = timer;
        tanooki.fullRotation = Scenes.Make("Aim", position, tanooki.gameObject);
        tanooki.clip_hit = new List<AudioClip> { null, null, null, null };
        return tanooki;
    }

    [Fact]
    public void Job8_TanookiSpitsFireAtTheHeroAndDiesToTheWeaponDroppingCashOnce()
    {
        Load(1);
        AITanooki tanooki = Tanooki(new Vector3(0f, 1f, 10f), 66);
        Scenes.Fill();
        Frames(2);
        GameObject shot = Assert.Single(Copies("Fire"));
        Assert.Equal(-50f, shot.GetComponent<Rigidbody>().velocity.z, 3);
        // The shot flies toward the hero at 50 a second on -z. Taking one frame of velocity (50/60
        // of a unit) off its position gives back the tanooki's point, so it has moved exactly one
        // frame since spawning.
        Assert.Equal(new Vector3(0f, 1f, 10f), shot.transform.position - shot.GetComponent<Rigidbody>().velocity / 60f);

        tanooki.transform.position = new Vector3(0f, 1f, 1.5f);
        Frames(1);
        Assert.Equal(1, tanooki.status);
        Assert.Equal(1, tanooki.anim.GetInteger("status"));
        tanooki.transform.position = new Vector3(0f, 1f, 10f);
        Frames(1);
        tanooki.transform.position = new Vector3(0f, 1f, 1.5f);
        // After dying, the tanooki drops its cash only once and fires no more shots, even when
        // moved off and back for 300 frames.
        Frames(300);
        Assert.Single(Copies("Coin"));
        Assert.Single(Copies("Fire"));
    }

    [Fact]
    public void TanookiTimerRestartsNearTheHeroAimsShootsAndRestsAndHoldsWhilePaused()
    {
        Load(1);
        AITanooki far = Tanooki(new Vector3(0f, 1f, 50f), 0);
        AITanooki near = Tanooki(new Vector3(0f, 1f, 10f), 0);
        Scenes.Fill();
        Frames(1);
        Assert.Equal(0, far.timer);
        // Only the near tanooki, within distancer 20, restarts its timer at 240. The far one at 50
        // keeps 0.
        Assert.Equal(240, near.timer);
        Frames(134);
        // The timer falls one per frame: 240 - 134 = 106. At 105 the status turns to 2, and 40
        // frames later, at 65, the first shot appears.
        Assert.Equal(106, near.timer);
        Assert.Equal(0, near.status);
        Frames(1);
        Assert.Equal(2, near.status);
        Frames(39);
        Assert.Empty(Copies("Fire"));
        Frames(1);
        Assert.Single(Copies("Fire"));
        Assert.Equal(3, near.anim.GetInteger("status"));
        GameManager.paused = true;
        Frames(5);
        Assert.Single(Copies("Fire"));
        GameManager.paused = false;
        Frames(5);
        Assert.Equal(2, near.status);
        Frames(1);
        Assert.Equal(0, near.status);
        GameManager.paused = true;
        Frames(10);
        // Five unpaused frames take the timer from 65 to 60 with the status back at 2, and one
        // more takes it to 59 with status 0. Ten paused frames then leave it at 59.
        Assert.Equal(59, near.timer);
    }

    [Fact]
    public void SimpleEnemyCirclesKnocksTheHeroBackDiesToTheWeaponAndGoesFiftyFramesLater()
    {
        Load(1);
        SimpleEnemy enemy = Put<SimpleEnemy>(new Vector3(0f, 1f, 10f));
        enemy.cash = Prefab("Coin");
        enemy.playerController = Hero;
        enemy.weaponCollider = Named("Weapon").GetComponent<Collider>();
        Scenes.Fill();
        Frames(10);
        // Ten frames in, the enemy sits 2 units from the point where it was placed, on its circle.
        Assert.Equal(2f, Vector3.Distance(enemy.transform.position, new Vector3(0f, 1f, 10f)), 3);

        enemy.rotationRadius = 0f;
        Hero.transform.position = new Vector3(0f, 1f, 10.9f);
        Frames(2);
        Assert.False(Hero.heartImages[3].enabled);
        Frames(120);
        Hero.transform.position = new Vector3(0f, 1f, 8.9f);
        Frames(1);
        Assert.Equal(1, enemy.anim.GetInteger("status"));
        Assert.Single(Copies("Coin"));
        Frames(49);
        Assert.Contains(enemy.gameObject, Engine.Objects);
        Frames(1);
        // The enemy object stays for 49 frames after its death frame and is gone on the 50th.
        Assert.DoesNotContain(enemy.gameObject, Engine.Objects);
    }

    [Fact]
    public void BigTanookiSpitsWhenNearAndDiesToTheWeaponOrAWeaponHitAndBeeGaterGoesWhenBothAreDown()
    {
        Load(1);
        BigTanooki big = Put<BigTanooki>(new Vector3(0f, 1f, 3f), 1f, "NewEnemieA");
        big.playerOne = Hero.gameObject;
        big.distancer = 5f;
        big.timer = 0;
        big.cash = Prefab("Coin");
        BigTanooki other = Put<BigTanooki>(new Vector3(20f, 1f, 0f));
        other.GetComponent<Collider>().isTrigger = false;
        other.playerOne = Hero.gameObject;
        other.cash = Prefab("Coin");
        AITanookiBIG boss = Scenes.Add<AITanookiBIG>(Scenes.Make("Boss", new Vector3(0f, 1f, 30f)));
        boss.playerOne = Hero.gameObject;
        boss.fire = Prefab("Fire");
        boss.timer = 67;
        AITanooki bee0 = Tanooki(new Vector3(-30f, 1f, 0f), 0);
        AITanooki bee1 = Tanooki(new Vector3(-30f, 1f, 5f), 0);
        bee_gater beeGate = Scenes.Add<bee_gater>(new GameObject("Bee gate"));
        beeGate.enemie1 = bee0.gameObject;
        beeGate.enemie2 = bee1.gameObject;
        Scenes.Fill();
        Frames(1);
        Assert.Equal(3, big.anim.GetInteger("status"));
        Assert.Equal(60, big.timer);
        GameManager.paused = true;
        Frames(1);
        // Only the boss is given a fire template here, so the single Fire copy counted after the
        // paused frame must be the boss's shot.
        Assert.Single(Copies("Fire"));
        Assert.Equal(0, big.anim.GetInteger("status"));
        GameManager.paused = false;

        big.transform.position = new Vector3(0f, 1f, 1.5f);
        Frames(1);
        // The coin appears one unit above the spot where the big tanooki died.
        Assert.Equal(new Vector3(0f, 2f, 1.5f), Assert.Single(Copies("Coin")).transform.position);
        Assert.Equal(1, big.status);

        GameObject hit = Scenes.Box("Thrown", new Vector3(20f, 1f, 3f), new Vector3(1f, 1f, 1f), false);
        hit.tag = "playerWeapon";
        hit.AddComponent<Rigidbody>().velocity = new Vector3(0f, 0f, -60f);
        // At -60 a second, a frame of 1/60 s covers one unit, so three frames span the 3 units
        // from z 3 to the other tanooki at z 0.
        Frames(3);
        Assert.Equal(1, other.status);

        bee0.kill();
        Frames(1);
        Assert.Contains(beeGate.gameObject, Engine.Objects);
        bee1.kill();
        Frames(1);
        // The bee gate is removed only after both of its enemies are killed.
        Assert.DoesNotContain(beeGate.gameObject, Engine.Objects);
    }

    [Fact]
    public void HelperSpiderHopsAsKidsArriveAndACheckPointMovesItBack()
    {
        Load(1);
        Spooder spider = Put<Spooder>(new Vector3(0f, 1f, 5f));
        spider.gameObject.AddComponent<Rigidbody>().useGravity = false;
        spider.isHelper = true;
        spider.moveSpeed = 5f;
        spider.pnt1 = new Vector3(0f, 1f, 20f);
        spider.pnt2 = new Vector3(0f, 1f, 30f);
        Manager.spoo = spider.gameObject;
        CheckPoint back = Put<CheckPoint>(new Vector3(-20f, 1f, 0f));
        back.effect = 5;
        back.returnKidsToSpooder = 2;
        back.spood = spider.gameObject;
        Scenes.Fill();
        Manager.AddKids();
        Manager.AddKids();
        Hero.transform.position = new Vector3(0f, 1f, 5f);
        Frames(2);
        Assert.True(spider.anim.GetBool("jump"));
        Frames(60);
        Assert.Equal(spider.pnt1, spider.transform.position);
        Assert.False(spider.anim.GetBool("jump"));
        // After the hops, the checkpoint's effect reads 1, down from the 5 set above.
        Assert.Equal(1, back.effect);

        spider.changeKids(3);
        Hero.transform.position = spider.pnt1;
        Frames(60);
        Assert.Equal(spider.pnt2, spider.transform.position);
        Hero.transform.position = new Vector3(-20f, 1f, 0f);
        Frames(60);
        Assert.Equal(spider.pnt1, spider.transform.position);
        // Reaching the checkpoint sends the spider back to pnt1, and its kids then read 2, the
        // value of returnKidsToSpooder.
        Assert.Equal(2, spider.kids);

        spider.changeKids(3);
        Hero.transform.position = spider.pnt1;
        Frames(60);
        spider.changeKids(2);
        Hero.transform.position = new Vector3(-20f, 1f, 0f);
        Frames(60);
        // When kids are already 2 before the checkpoint is reached, the spider stays at pnt2.
        Assert.Equal(spider.pnt2, spider.transform.position);
    }
}

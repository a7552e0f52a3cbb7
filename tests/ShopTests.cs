/*
 * Tests ShopActivator and GameManager's shop. Fire1 opens the shop while the hero stands on it,
 * and the tests then buy and dress costumes and check price and button texts in both languages.
 * While the shop is open the hero cannot move and cam0 replaces camM; Escape closes it without
 * pausing the game.
 */
using UnityEngine;
using Xunit;

public class ShopTests : GameTest
{
    static ShopActivator Shop { get { return Find<ShopActivator>(); } }

    /// <summary>
    /// Moving onto the shop and waiting a frame lets it register the hero before Fire1 opens it.
    /// </summary>
    void OpenShop()
    {
        Hero.transform.position = Shop.transform.position;
        Frames(1);
        Press("Fire1");
    }

    [Fact]
    public void Job9_ShopSellsAndDressesCostumesAndClosesOnEscape()
    {
        GameManager.cash = 1200;
        Load(1);
        OpenShop();
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), Shop.dialButton.transform.localScale);
        Assert.True(Shop.cam0.enabled);
        Assert.False(Shop.camM.enabled);
        Assert.True(Shop.anim.GetBool("shop"));
        Vector3 at = HeroAt;
        Hold("Horizontal", 1f, 10);
        Assert.Equal(at, HeroAt);

        // Item 1 costs 1100, so 1200 cash leaves 100; buying also dresses it (shirt 1) and hides
        // its Buy button.
        Click("Buy 1");
        Frames(1);
        Assert.Equal(100, GameManager.cash);
        Assert.Equal("Cash: 100", Manager.cashText.text);
        Assert.Equal("Bought", Manager.shop_price[1].text);
        Assert.False(Named("Buy 1").activeSelf);
        Assert.Equal(1, GameManager.shirt);
        Assert.True(Hero.torsoObjects[1].activeSelf);
        Assert.False(Hero.torsoObjects[0].activeSelf);
        // Dress 0 works because item 0 starts bought; torso and left-hand objects switch with
        // shirt.
        Click("Dress 0");
        Assert.Equal(0, GameManager.shirt);
        Assert.True(Hero.leftHandObjects[0].activeSelf);
        Assert.False(Hero.leftHandObjects[1].activeSelf);

        Input.PressKey(KeyCode.Escape);
        Frames(1);
        Assert.True(Shop.camM.enabled);
        Assert.False(Shop.anim.GetBool("shop"));
        Assert.False(GameManager.paused);
        Hold("Horizontal", 1f, 10);
        Assert.NotEqual(at, HeroAt);
    }

    [Fact]
    public void ShortCashOrAWornItemChangeNothingAndTheShopFollowsTheLanguage()
    {
        GameManager.cash = 1000;
        GameManager.bought[3] = true;
        Load(1);
        Assert.Equal("$1100", Manager.shop_price[2].text);
        Assert.Equal("Buy", Manager.shop_buy[2].text);
        Assert.Equal("Bought", Manager.shop_price[3].text);
        Manager.langRus();
        OpenShop();
        Assert.Equal("МАГАЗИН", Manager.shop_title.text);
        Assert.Equal("Купить", Manager.shop_buy[2].text);
        Assert.Equal("Есть", Manager.shop_price[3].text);

        // 1000 cash is short of the 1100 price, so cash and bought stay as they were.
        Click("Buy 2");
        Assert.Equal(1000, GameManager.cash);
        Assert.False(GameManager.bought[2]);
        // Dressing unbought item 2 is ignored, while 0 and the owned 3 are put on.
        Click("Dress 2");
        Click("Dress 0");
        Assert.Equal(0, GameManager.shirt);
        Assert.True(Hero.torsoObjects[0].activeSelf);
        Click("Dress 3");
        Assert.Equal(3, GameManager.shirt);
        // Index 9 leaves costume 3 in place.
        Hero.SwitchToCostumeByIndex(9);
        Assert.True(Hero.torsoObjects[3].activeSelf);
    }
}

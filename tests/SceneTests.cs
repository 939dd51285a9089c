/*
 * Builds small scenes in code, steps them with Engine.Frame and checks the game's components
 * through their fields, texts and the singletons' instances. The constructor runs before each test
 * and clears objects, pending Invoke calls, time and saved prefs. Scene wires the managers,
 * message menu, ad handler and top bar that most tests share. Car, Move and Swipe place the car
 * over a ground box and feed one finger's touches.
 */
using Heyzap;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using WelbeVel;
using WelbeVel.Menus;
using Xunit;

// The engine's state is static: tests run one at a time, each in a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SceneTests
{
    public SceneTests()
    {
        Engine.NewScene();
        // Deletes the prefs file, which Engine.NewScene leaves in place.
        PlayerPrefs.DeleteAll();
    }

    /// <summary>
    /// The new object is active, so Awake and OnEnable run inside this call and a singleton's
    /// instance is set at once.
    /// </summary>
    static T Make<T>() where T : Component, new() => new GameObject("object").AddComponent<T>();

    static void Tap(IPointerClickHandler button) => button.OnPointerClick(new PointerEventData());

    // The managers, one message menu, the ad handler and the top bar, started.
    static TopBarMenu Scene()
    {
        var car = Make<ShopItem>();
        car.health = 0.75f;
        (Make<GameData>().cars, GameData.instance.totalmoney) = (new[] { car.gameObject }, 1500);
        var message = Make<MessageMenu>();
        message.messageText = Make<Text>();
        message.gameObject.SetActive(false);
        Make<MenuManager>().menus = new[] { new MenuManager.Menu { name = "Message", menu = message.gameObject } };
        Make<GameManager>();
        Make<VideoAdHandler>();
        var bar = Make<TopBarMenu>();
        (bar.money, bar.coins, bar.currentMenu, bar.health) = (Make<Text>(), Make<Text>(), Make<Text>(), Make<SliderAnimUI>());
        bar.health.slider = Make<Slider>();
        Engine.Frame(0.1f);
        return bar;
    }

    [Fact]
    public void TopBarFillsOnStartAndFollowsMenusAndData()
    {
        var bar = Scene();
        Assert.Equal(("$1,500", "0", 0.75f), (bar.money.text, bar.coins.text, bar.health.slider.value));
        MenuManager.instance.OpenMenu(0, true, true);
        GameData.instance.AddMoney(500);
        GameData.instance.totalCoins++;
        Assert.Equal(("Message", "$2,000", "1"), (bar.currentMenu.text, bar.money.text, bar.coins.text));
        MenuManager.instance.CloseAllMenus();
        // The top bar is expected to hide too, though it is not in menus.
        Assert.False(MenuManager.instance.menus[0].menu.activeSelf || bar.gameObject.activeSelf);
    }

    [Fact]
    public void MenusShowHideAndOpenOther()
    {
        var target = new GameObject("target");
        var swap = new GameObject("swap");
        swap.SetActive(false);
        swap.AddComponent<OnEnableOpenOther>().ObjectToOpen = target;
        var buttons = Make<OpenCloseMenu>();
        buttons.HideMenu(target);
        Assert.False(target.activeSelf);
        // Enabling swap is expected to open target and leave swap itself hidden.
        buttons.ShowMenu(swap);
        Assert.True(target.activeSelf && !swap.activeSelf);
    }

    // The ground's top is at y 0.5; the car's ray starts 0.4 below it.
    static Stunts Car(float height)
    {
        var ground = new GameObject("ground") { layer = 8 };
        ground.AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
        var car = Make<Stunts>();
        (car.gameObject.tag, car.layer) = ("Car", 1 << 8);
        Move(car, height);
        return car;
    }

    static void Move(Stunts car, float height)
    {
        car.transform.position = new Vector3(0f, height, 0f);
        // The frame lets the car's components react to the new height.
        Engine.Frame(0.1f);
    }

    [Fact]
    public void StuntsGroundedByRayWithLongerReachWhileGrounded()
    {
        var car = Car(1f);
        Assert.True(car.IsGrounded);
        Move(car, 1.15f);
        Assert.True(car.IsGrounded);
        // Rising to 10 first ends the grounded state, so the same 1.15 now counts as airborne.
        Move(car, 10f);
        Move(car, 1.15f);
        Assert.False(car.IsGrounded);
    }

    [Fact]
    public void HintShowsOnFirstStartOnly()
    {
        for (int run = 0; run < 2; run++)
        {
            // NewScene keeps PlayerPrefs, so the second run sees the prefs left by the first.
            Engine.NewScene();
            Car(1f);
            var panel = Make<TouchPlanel>();
            (panel.tText, panel.back) = (Make<Text>(), new GameObject("back"));
            panel.back.SetActive(false);
            Engine.Frame(0.1f);
            // First run: the hint is shown and time is paused at scale 0. Second run: no hint and
            // scale 1.
            Assert.Equal((run == 0, run == 0 ? 0f : 1f), (panel.back.activeSelf, Time.timeScale));
            panel.gameStart();
            Assert.Equal((false, 1f), (panel.back.activeSelf, Time.timeScale));
        }
    }

    static void Swipe(float x, float y, float seconds)
    {
        // Finger 1 goes down at (500, 500) for one 0.1 s frame and lifts after the given seconds,
        // and a 0.25 s frame follows.
        Input.touches = new[] { new Touch { fingerId = 1, position = new Vector2(500f, 500f), phase = TouchPhase.Began } };
        Engine.Frame(0.1f);
        Input.touches = new[] { new Touch { fingerId = 1, position = new Vector2(500f + x, 500f + y), phase = TouchPhase.Ended } };
        Engine.Frame(seconds);
        Engine.Frame(0.25f);
    }

    [Fact]
    public void SwipesTurnTheCarOnlyInMidAir()
    {
        // Marks the hint as seen, as in the second hint run, so time is not paused.
        PlayerPrefs.SetInt("first time?", 1);
        var car = Car(10f);
        Make<TouchPlanel>();
        Swipe(0f, 200f, 0.1f);
        // 90 degrees 0.25 s into the turn; a second in, x reads 0, as 360 does through the wrap.
        Assert.Equal(90f, car.transform.eulerAngles.x, 3);
        Engine.Frame(0.75f);
        Assert.Equal(0f, car.transform.eulerAngles.x, 3);
        Swipe(200f, 0f, 0.1f);
        Assert.Equal(270f, car.transform.eulerAngles.z, 3);
        // Lets the turn finish; the next swipes differ from the turning ones by 0.6 s between
        // press and lift, then by 40 pixels of travel instead of 200.
        Engine.Frame(1f);
        // Too slow, too short, then grounded: no turn.
        Swipe(0f, 200f, 0.6f);
        Swipe(0f, 40f, 0.1f);
        Move(car, 1f);
        Swipe(0f, 200f, 0.1f);
        Assert.Equal((0f, 0f), (car.transform.eulerAngles.x, car.transform.eulerAngles.z));
    }

    [Fact]
    public void TouchPanelReportsTouchesAndDampedDrag()
    {
        Make<Camera>().gameObject.tag = "MainCamera";
        var panel = Make<TouchPanel>();
        (panel.UniformDrag, panel.OnTouch, panel.OnRelease) = (true, new UnityEvent(), new UnityEvent());
        string heard = "";
        panel.OnTouch.AddListener(() => heard += "touch ");
        panel.OnRelease.AddListener(() => heard += "release");
        float x = 0f;
        TouchPanel.OnXAcceleration += a => x = a;
        Engine.Frame(0.5f);
        panel.OnPointerDown(new PointerEventData());
        // 108 by 192 pixels is 0.1 of the 1080 by 1920 screen on each axis; the check below
        // expects x to be 0.1 times 0.5 times 0.98.
        panel.OnDrag(new PointerEventData { delta = new Vector2(108f, 192f) });
        Engine.Frame(0.5f);
        panel.OnPointerUp(new PointerEventData());
        Assert.Equal(0.1f * 0.5f * 0.98f, x, 5);
        Assert.Equal("touch release", heard);
    }

    [Fact]
    public void TestingShowsTouchCount()
    {
        var counter = Make<testing>();
        counter.tCount = Make<Text>();
        Input.touches = new Touch[2];
        Engine.Frame(0.1f);
        Assert.Equal("2", counter.tCount.text);
    }

    [Fact]
    public void FreeCoinOnlyFromItsOwnCompletedAd()
    {
        Scene();
        Tap(Make<GetFreeCointButton>());
        HZIncentivizedAd.closeNextAdEarly = true;
        Tap(Make<GetFreeCointButton>());
        Tap(Make<WachtAdRewindButton>());
        // Only the first tap's completed ad pays a coin: the second is closed early, and the
        // rewind button's ad gives none.
        Assert.Equal(1, GameData.instance.totalCoins);
    }

    [Fact]
    public void MoneyButtonGivesCashWithMessageAndReturns()
    {
        var bar = Scene();
        var button = Make<WachtAdForMoneyButton>();
        button.disableTime = 2f;
        Tap(button);
        var menu = MenuManager.instance.menus[0].menu;
        Assert.Equal(("$2,000", "You have received $500", true), (bar.money.text, menu.GetComponent<MessageMenu>().message, menu.activeSelf));
        // With disableTime 2 the button is expected hidden 1.5 s after the tap and shown again at
        // 2.5 s.
        Engine.Frame(1.5f);
        Assert.False(button.gameObject.activeSelf);
        Engine.Frame(1f);
        Assert.True(button.gameObject.activeSelf);
    }

    [Fact]
    public void RewindButtonClosesMenusAndRewinds()
    {
        var bar = Scene();
        MenuManager.instance.OpenMenu(0, true, true);
        Tap(Make<WachtAdRewindButton>());
        Assert.False(MenuManager.instance.menus[0].menu.activeSelf || bar.gameObject.activeSelf);
        Assert.Equal(GameManager.GameState.GameRewind, GameManager.instance.state.currentState);
    }

    [Fact]
    public void VideoRewardButtonNeedsGameManagerThenGivesCash()
    {
        Scene();
        // Clearing the instance makes the tap do nothing; the new GameManager's Awake sets it
        // again.
        GameManager.instance = null;
        var button = Make<VideoRewardButton>();
        Tap(button);
        Assert.Equal((true, 1500), (button.gameObject.activeSelf, GameData.instance.totalmoney));
        Make<GameManager>();
        Tap(button);
        Assert.Equal((false, 2000), (button.gameObject.activeSelf, GameData.instance.totalmoney));
    }

    [Fact]
    public void EarlyCloseRunsOnlyTheFailedCallback()
    {
        Scene();
        string heard = "";
        HZIncentivizedAd.closeNextAdEarly = true;
        // The ad's listener runs inside Show, so heard is final once this call returns.
        VideoAdHandler.instance.ShowAdvertisement(() => heard += "done", () => heard += "failed");
        Assert.Equal("failed", heard);
    }
}

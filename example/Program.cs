// The start: does the engine's part. Builds the game's scene in code, runs it frame by frame and
// plays the commands typed on standard input, one a line (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using WelbeVel;
using WelbeVel.Menus;

// Make files every object by name so typed commands can reach it, and AddText collects every Text
// so the report can print the active ones. The wiring below fills each field the components read
// before the first frame runs. Typed touches wait in a list until Frames hands them to Input. A
// report follows the first frame and each command line. A failing command prints its exception
// message and the loop goes on, while a blank or unknown line prints nothing.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
var objects = new Dictionary<string, GameObject>();
var texts = new List<Text>();
GameObject Make(string name, bool active = true)
{
    objects[name] = new GameObject(name);
    // Components added to an object made inactive get no Awake or OnEnable until it is activated.
    objects[name].SetActive(active);
    return objects[name];
}
Text AddText(GameObject o)
{
    texts.Add(o.AddComponent<Text>());
    return texts.Last();
}

var car = Make("car");
var manager = Make("manager");
manager.AddComponent<GameManager>();
manager.AddComponent<GameData>().cars = new[] { car };
var message = Make("message", false);
message.AddComponent<MessageMenu>().messageText = AddText(message);
// Menu indexes follow this order: 0 is the message menu and 1 the shop.
manager.AddComponent<MenuManager>().menus = new[] { new MenuManager.Menu { name = "Message", menu = message }, new MenuManager.Menu { name = "Shop", menu = Make("shop", false) } };
manager.AddComponent<VideoAdHandler>();
var bar = Make("topbar").AddComponent<TopBarMenu>();
(bar.money, bar.coins, bar.currentMenu, bar.health) = (AddText(bar.gameObject), AddText(bar.gameObject), AddText(bar.gameObject), bar.gameObject.AddComponent<SliderAnimUI>());
bar.health.slider = bar.gameObject.AddComponent<Slider>();
Make("coin").AddComponent<GetFreeCointButton>();
Make("cash").AddComponent<WachtAdForMoneyButton>().disableTime = 30f;
Make("rewind").AddComponent<WachtAdRewindButton>();
Make("video").AddComponent<VideoRewardButton>();
Make("menus").AddComponent<OpenCloseMenu>();
Make("opener", false).AddComponent<OnEnableOpenOther>().ObjectToOpen = objects["shop"];
car.tag = "Car";
car.transform.position = new Vector3(0f, 1f, 0f);
var stunts = car.AddComponent<Stunts>();
// 1 << 8 is 256, which matches the ground's layer 8 in the raycast's mask test.
stunts.layer = 1 << 8;
car.AddComponent<ShopItem>().health = 0.8f;
Make("ground").layer = 8;
// Centred on the origin, so its top is at y 0.5.
objects["ground"].AddComponent<BoxCollider>().size = new Vector3(100f, 1f, 100f);
Make("camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
var hint = Make("hint", false);
var touchPlanel = Make("stunts").AddComponent<TouchPlanel>();
(touchPlanel.tText, touchPlanel.back) = (AddText(hint), hint);
var panel = Make("panel").AddComponent<TouchPanel>();
(panel.OnTouch, panel.OnRelease, string heard, float ax, float ay) = (new UnityEvent(), new UnityEvent(), "nothing", 0f, 0f);
panel.OnTouch.AddListener(() => heard = "OnTouch");
panel.OnRelease.AddListener(() => heard = "OnRelease");
TouchPanel.OnXAcceleration += x => ax = x;
TouchPanel.OnYAcceleration += y => ay = y;
Make("counter").AddComponent<testing>().tCount = AddText(objects["counter"]);

var touches = new List<Touch>();
void Frames(int count)
{
    for (int i = 0; i < count; i++)
    {
        // Touches typed since the last call go into the first frame only; later frames in the same
        // call get none.
        Input.touches = touches.ToArray();
        touches.Clear();
        Engine.Frame(1f / 30f);
    }
}
// Shows at most one decimal and drops trailing zeros, so 1 prints as 1 and 0.04 as 0.
string V(Vector3 v) => $"({v.x:0.#}, {v.y:0.#}, {v.z:0.#})";
void Show()
{
    Console.WriteLine($"texts: {string.Join(" ", texts.Where(t => t.gameObject.activeSelf).Select(t => "\"" + t.text + "\""))}\nmoney {GameData.instance.totalmoney}, "
        + $"coins {GameData.instance.totalCoins}, health {bar.health.slider.value}, state {GameManager.instance.state.currentState}, timeScale {Time.timeScale}\n"
        + $"active: {string.Join(" ", objects.Keys.Where(o => objects[o].activeSelf))}\ncar at {V(car.transform.position)}, angles {V(car.transform.eulerAngles)}, "
        + $"grounded {stunts.IsGrounded}\npanel heard {heard}, acceleration x {ax:0.####} y {ay:0.####}");
}

Frames(1);
Show();
for (string line; (line = Console.ReadLine()) != null;)
{
    string[] c = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    // Parses with the invariant culture set at the start, so a dot is the decimal point on any
    // machine.
    float F(int i) => float.Parse(c[i]);
    try
    {
        switch (c.FirstOrDefault())
        {
            // With no click handler on the object, or no object of that name, this throws and the
            // error is printed.
            case "tap": objects[c[1]].GetComponent<IPointerClickHandler>().OnPointerClick(new PointerEventData()); break;
            case "press":
                var behaviour = objects[c[1]].GetComponent<MonoBehaviour>();
                // Calls a public method by name on the object's first MonoBehaviour, passing the
                // object named by a fourth word if there is one; an exception inside that method
                // arrives wrapped by reflection.
                behaviour.GetType().GetMethod(c[2]).Invoke(behaviour, c.Length > 3 ? new object[] { objects[c[3]] } : null);
                break;
            case "enable": objects[c[1]].SetActive(true); break;
            case "move": objects[c[1]].transform.position = new Vector3(F(2), F(3), F(4)); break;
            // Any phase word other than down makes an Ended touch; the touch waits for the next
            // frames or seconds command.
            case "finger": touches.Add(new Touch { fingerId = (int)F(2), position = new Vector2(F(3), F(4)), phase = c[1] == "down" ? TouchPhase.Began : TouchPhase.Ended }); break;
            case "panel":
                var pointer = new PointerEventData { position = new Vector2(F(2), F(3)), delta = new Vector2(F(2), F(3)) };
                if (c[1] == "down") panel.OnPointerDown(pointer);
                if (c[1] == "drag") panel.OnDrag(pointer);
                if (c[1] == "up") panel.OnPointerUp(pointer);
                break;
            case "early": HZIncentivizedAd.closeNextAdEarly = true; break;
            // The count is cut to a whole number: frames 2.9 runs 2.
            case "frames": Frames((int)F(1)); break;
            // Whole frames of 1/30 s: seconds 1.5 runs 45.
            case "seconds": Frames((int)Math.Round(F(1) * 30f)); break;
            default: continue;
        }
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
    Show();
}

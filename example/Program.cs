// The scripts' start here: does the engine's part through the stand-in in stubs/. It builds one
// scene in code, as Unity would load it from a scene file, then runs commands read from standard
// input, one a line (see README.md).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using CustomJoystick;
using Examples.Scenes.TouchpadCamera;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets._2D;
using UnityStandardAssets.Copy._2D;

static class Program
{
    /// <summary>
    /// Every number a command reads goes through this culture, so a decimal point is read the same
    /// way on every machine.
    /// </summary>
    static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

    static void Main()
    {
        // The scene must exist before the first command, because send, show and frame act on the
        // objects it creates.
        BuildScene();
        string line;
        // Reads until the end of input. A command that fails only prints its exception type and
        // message, so the lines after it still run.
        while ((line = Console.ReadLine()) != null)
        {
            // RemoveEmptyEntries lets words be separated by several spaces. It also turns a blank
            // line into zero words, and that line is then skipped.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0)
                {
                    Run(words);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
            }
        }
    }

    /// <summary>
    /// Creates every object and script up front. Start waits for the first frame, so every field
    /// assigned below after AddComponent is already in place when Start reads it.
    /// </summary>
    static void BuildScene()
    {
        // These values are set before any script is added, because AddComponent runs each script's
        // Awake and OnEnable immediately.
        GameConstants.IsLogsEnabled = true;
        GameConstants.PLAYER_DATA = new PlayerGameData { RankLevel = 2, Coins = 500 };
        // Loading only sets the active scene's name and keeps every object, so the objects made
        // below make up that scene.
        SceneManager.LoadScene(GameConstants.SceneName.Gameplay);

        var cameraHolder = Make("CameraHolder");
        cameraHolder.AddComponent<TouchCamera2>();
        // The camera is a child of the holder that carries TouchCamera2, and the MainCamera tag is
        // what Camera.main looks for.
        var mainCamera = Make("MainCamera", cameraHolder);
        mainCamera.tag = "MainCamera";
        // Tilted 30 degrees about x, so its forward points down and ahead, and show prints
        // forward=(0.00, -0.50, 0.87).
        mainCamera.transform.rotation = Quaternion.Euler(30f, 0f, 0f);
        mainCamera.AddComponent<Camera>().fieldOfView = 15f;

        var player = Make("Player");
        player.tag = "Player";
        player.AddComponent<FourWayController>();
        player.AddComponent<Collider2D>();
        Make("Character").AddComponent<ThidPersonExampleController>();
        var turntable = Make("Turntable").AddComponent<RotateCamera>();
        turntable.OriginTransform = turntable.transform;
        Make("Billboard").AddComponent<BillBoard>();
        var pulse = Make("Pulse").AddComponent<ScaleAnimation>();
        pulse.intensity = 0.5f;
        pulse.limit = 0.2f;
        Make("Platformer").AddComponent<Platformer2DUserControl>();
        Make("RestartZone").AddComponent<Restarter>();

        var healthBar = Make("HealthBar").AddComponent<FillerBar>();
        healthBar.max = 100f;
        healthBar.valueText = Make("HealthText", healthBar.gameObject).AddComponent<TextMesh>();
        healthBar.valueText.text = "25%";

        var troopsData = Make("TroopsData").AddComponent<TroopsData>();
        // Soldiers get four rows starting at attack 10, and tanks get ten rows starting at 40.
        // Tank row 9 has attack 85, health 190, accuracy 79 and fire rate 5.5.
        troopsData.TroopsDetail = Rows(4, 10f);
        troopsData.TroopsDetailTanks = Rows(10, 40f);
        // The rank is read from the player data set above. The soldier and tank cards unlock at
        // rank 2, the player's own rank, and the helicopter card at 3, one rank above it.
        var rank = GameConstants.PLAYER_DATA.RankLevel;
        Card("SoldierCard", GameConstants.TroopType.Soldier, 2, rank);
        Card("TankCard", GameConstants.TroopType.Tank, 3, rank);
        Card("HelicopterCard", GameConstants.TroopType.Helicopter, 1, rank + 1);

        // Each ad panel is a hidden child of the handler's object and carries the Image assigned
        // to the handler.
        var ads = Make("Ads").AddComponent<NORRELIATapdaqHandler>();
        ads.mainMenuCPObject = Panel("MainMenuAd", ads.gameObject);
        ads.mainMenuImage = ads.mainMenuCPObject.AddComponent<Image>();
        ads.levelEndCPObject = Panel("LevelEndAd", ads.gameObject);
        ads.levelEndImage = ads.levelEndCPObject.AddComponent<Image>();

        Make("RewardedVideo").AddComponent<RewardedVideoController>();
        var videoPanel = Make("VideoPanel").AddComponent<RewardedVideoUIController>();
        videoPanel.RewardedVideoTitleText = Make("VideoTitleText", videoPanel.gameObject).AddComponent<Text>();
        videoPanel.ShowAdButtonText = Make("VideoButtonText", videoPanel.gameObject).AddComponent<Text>();
        var store = Make("Store").AddComponent<InAppUIManager>();
        store.CoinsText = Make("CoinsText", store.gameObject).AddComponent<Text>();
        var gameplay = Make("Gameplay").AddComponent<GameplayUIManager>();
        // The congratulations panel starts hidden, and "send Gameplay OnCongratulationsplanel"
        // activates it.
        gameplay.CongratulationsPanel = Panel("Congratulations", gameplay.gameObject);
    }

    /// <summary>
    /// The GameObject constructor adds the new object to Engine.Objects. A null parent leaves it at
    /// the top of the scene.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null)
    {
        var made = new GameObject(name);
        made.transform.parent = parent?.transform;
        return made;
    }

    /// <summary>
    /// It is deactivated right after creation, so components added to it later get Awake but no
    /// OnEnable. Engine.Step and FindObjectOfType pass it over until it is activated.
    /// </summary>
    static GameObject Panel(string name, GameObject parent)
    {
        var panel = Make(name, parent);
        panel.SetActive(false);
        return panel;
    }

    // Row i holds attack first + 5i, health 100 + 10i, accuracy 70 + i and fire rate 1 + i / 2.
    static TroopDetail[] Rows(int count, float firstAttack)
    {
        // For firstAttack 10, rows 0 to 3 get attack 10, 15, 20 and 25 and fire rate 1, 1.5, 2 and
        // 2.5. The 2f keeps the half steps that integer division would drop.
        return Enumerable.Range(0, count).Select(i => new TroopDetail { attack = firstAttack + 5 * i, health = 100 + 10 * i, accoracy = 70 + i, fire_rate = 1 + i / 2f }).ToArray();
    }

    static void Card(string name, GameConstants.TroopType type, int troopId, int unlockingRank)
    {
        var card = Make(name).AddComponent<TroopItem>();
        // The unit's name is the enum member's name, for example Soldier, and the card's
        // locked-state panel starts hidden.
        card.troopInfo = new TroopInfo { Type = type, Name = type.ToString(), TroopId = troopId, UnlockingRankId = unlockingRank };
        card.LockedState = Panel(name + "LockedState", card.gameObject);
    }

    /// <summary>
    /// Dispatches on the first word. A missing argument word throws IndexOutOfRangeException, which
    /// Main prints as an error.
    /// </summary>
    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "axis":
                // An axis keeps its value for every later frame until it is set again.
                Input.SetAxis(words[1], Number(words[2]));
                break;
            case "press":
                // A press lasts for the next frame only, because Engine.Step clears pressed
                // buttons when it ends.
                Input.PressButton(words[1]);
                break;
            case "touch":
                // The word count must be 1 + 4n. For example, "touch 100 100 -10 0 200 100 10 0"
                // has nine words and makes two touches, and "touch" alone clears the touches.
                if (words.Length % 4 != 1)
                {
                    throw new FormatException("touch takes X Y DX DY for each touch");
                }
                // Like presses, the touches last for one step only.
                Input.touches = Enumerable.Range(0, words.Length / 4).Select(i => new Touch
                {
                    position = new Vector2(Number(words[4 * i + 1]), Number(words[4 * i + 2])),
                    deltaPosition = new Vector2(Number(words[4 * i + 3]), Number(words[4 * i + 4]))
                }).ToArray();
                break;
            case "frame":
                // "frame" alone runs one step of 0.1 s, "frame 20" runs twenty such steps, and
                // "frame 3 0.5" runs three steps of 0.5 s.
                var count = words.Length > 1 ? int.Parse(words[1], Invariant) : 1;
                var seconds = words.Length > 2 ? Number(words[2]) : 0.1f;
                for (var i = 0; i < count; i++)
                {
                    Engine.Step(seconds);
                }
                break;
            case "send":
                // The form is send OBJECT METHOD [ARGUMENT]. Without a fourth word, only
                // parameterless methods can match.
                Send(Find(words[1]), words[2], words.Length > 3 ? words[3] : null);
                break;
            case "show":
                // With a name it prints that object, and without one it prints every object in the
                // order they were created.
                foreach (var shown in words.Length > 1 ? new[] { Find(words[1]) } : Engine.Objects.ToArray())
                {
                    Show(shown);
                }
                break;
            default:
                throw new FormatException("unknown command " + words[0]);
        }
    }

    static float Number(string word)
    {
        return float.Parse(word, Invariant);
    }

    static GameObject Find(string name)
    {
        // The first object with the name wins, so an object that reuses a name is never found. An
        // unknown name throws rather than returning null.
        return Engine.Objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object named " + name);
    }

    // Calls the method on each of the object's scripts, as a button's click or a trigger contact
    // would; among overloads, the one that the argument fits.
    static void Send(GameObject target, string methodName, string argument)
    {
        var sent = false;
        foreach (var script in target.GetComponents<MonoBehaviour>())
        {
            foreach (var method in script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                var parameters = method.GetParameters();
                object value = null;
                // A method matches when its name is right, it takes one parameter if a word was
                // given or none otherwise, and Argument can convert the word to that parameter's
                // type. A null from Argument means that overload is skipped.
                if (method.Name == methodName && parameters.Length == (argument == null ? 0 : 1)
                    && (argument == null || (value = Argument(argument, parameters[0].ParameterType)) != null))
                {
                    // DoNotWrapExceptions lets the method's own exception reach Main as it is,
                    // rather than inside a TargetInvocationException.
                    method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, argument == null ? null : new[] { value }, Invariant);
                    sent = true;
                    // Only the first matching method on each script runs, but every script on the
                    // object that has such a method is called.
                    break;
                }
            }
        }
        if (!sent)
        {
            throw new MissingMethodException(target.name + " has no " + methodName + " that takes " + (argument ?? "nothing"));
        }
    }

    // A number, true or false, or the name of an object: that object, or its component of the type.
    static object Argument(string word, Type type)
    {
        if (type == typeof(bool))
        {
            // bool.TryParse ignores letter case, so "TRUE" works. Any other word gives null, and
            // the overload is skipped.
            return bool.TryParse(word, out var flag) ? flag : null;
        }
        if (type == typeof(float) || type == typeof(int))
        {
            // The word is read as a double, and Convert rounds it to even for int, so "2.5" gives
            // 2 and "3.5" gives 4. A value outside int's range throws OverflowException instead of
            // returning null.
            return double.TryParse(word, NumberStyles.Float, Invariant, out var number) ? Convert.ChangeType(number, type, Invariant) : null;
        }
        // Any other word must name an object, and only UnityEngine types can take it. For this
        // reason a string parameter never matches.
        var named = Engine.Objects.FirstOrDefault(o => o.name == word);
        if (named == null || !typeof(UnityEngine.Object).IsAssignableFrom(type))
        {
            return null;
        }
        // A GameObject parameter gets the object itself. Any other parameter gets the object's
        // first component of that type, or null if it has none.
        return type == typeof(GameObject) ? named : named.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
    }

    static void Show(GameObject shown)
    {
        var t = shown.transform;
        // The transform holds world values, and these are printed with the formatting of
        // Vector3.ToString.
        Console.WriteLine(shown.name + " active=" + shown.activeSelf + " position=" + t.position + " forward=" + t.forward + " scale=" + t.localScale);
        foreach (var component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            Console.WriteLine("  " + component.GetType().Name + " " + Fields(component));
        }
    }

    static string Fields(object holder)
    {
        // Only public fields are listed, not properties. A Text, for example, shows text and color
        // but not gameObject.
        return string.Join(" ", holder.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Select(f => f.Name + "=" + Format(f.GetValue(holder))));
    }

    static string Format(object value)
    {
        // Order matters: a string is IEnumerable, so it is handled before the list case. Scene
        // objects print as their names, so links between them never recurse.
        switch (value)
        {
            case null:
                return "null";
            case GameObject linked:
                return linked.name;
            case Component linked:
                return linked.gameObject.name;
            case string text:
                return "\"" + text + "\"";
            case Delegate _:
                return "(action)";
            case IEnumerable items:
                // An array of TroopDetail prints as [{attack=10 health=100 accoracy=70
                // fire_rate=1}, ...].
                return "[" + string.Join(", ", items.Cast<object>().Select(Format)) + "]";
            case IFormattable formattable:
                return formattable.ToString(null, Invariant);
            default:
                // Plain classes such as TroopDetail are expanded into their public fields. Structs
                // fall back to ToString, so a Vector3 prints as (0.00, -0.50, 0.87).
                return value.GetType().IsClass ? "{" + Fields(value) + "}" : value.ToString();
        }
    }
}

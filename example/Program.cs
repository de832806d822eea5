// The start: it does the host's part. It builds the two scenes in code (0 the menu, 1 the level), loads
// scene 0, runs frames and turns typed lines into a player's input, printing the screen after each.
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    // The scene's own script, whose public methods its buttons call.
    public static MonoBehaviour Script;

    /// <summary>
    /// Scenes must be set before Load, because Load calls the builder at that index. The one Frame
    /// runs every script's Start and first Update, so the first screen already shows the scene's
    /// own setup.
    /// </summary>
    public static void Start(int scene)
    {
        Engine.Scenes = new Action[] { Menu, Level };
        Engine.Load(scene);
        Engine.Frame();
    }

    /// <summary>
    /// A new GameObject adds itself to Engine.Objects, so creating it is enough to place it in the
    /// scene. Inactive objects get no Awake, Start or Update.
    /// </summary>
    static GameObject Obj(string name, bool active = true)
    {
        var o = new GameObject(name);
        o.SetActive(active);
        return o;
    }

    /// <summary>
    /// Names are numbered from 0: Objs("Lock", 7) gives Lock0 to Lock6.
    /// </summary>
    static GameObject[] Objs(string name, int count, bool active = true) =>
        Enumerable.Range(0, count).Select(i => Obj(name + i, active)).ToArray();

    static void Menu()
    {
        var menu = Obj("Menu").AddComponent<SingleLevel>();
        menu.LockImages = Objs("Lock", 7);
        menu.LevelText = Objs("Number", 7);
        menu.SoundOnbtn = Obj("SoundOn");
        menu.SoundOffBtn = Obj("SoundOff");
        // The loading, picker and exit panels start hidden.
        menu.LoadingPanel = Obj("Loading", false);
        menu.main = Obj("Main");
        menu.levelspanel = Obj("LevelPicker", false);
        menu.ExitPanel = Obj("ExitPanel", false);
        menu.oneTwo = Objs("OneTwo", 2);
        // Engine.Load clears all objects, so each scene needs its own AdsManager.
        Ads();
        Script = menu;
    }

    static void Level()
    {
        var level = Obj("Level").AddComponent<GameController>();
        level.completeEffect = Obj("Effect").AddComponent<ParticleSystem>();
        level.completepanel = Obj("CompletePanel", false);
        level.pausepanel = Obj("PausePanel", false);
        level.failpanel = Obj("FailPanel", false);
        level.ScoreText = Obj("Score").AddComponent<Text>();
        level.dropaaudio = Obj("Drop sound").AddComponent<AudioSource>();
        level.failAudio = Obj("Fail sound").AddComponent<AudioSource>();
        level.fillerimage = Obj("Bar").AddComponent<Image>();
        level.SkipLevelBtn = Obj("Skip");
        // Seven levels of four baskets each, all inactive. The index into AllBaskets is the level
        // number, for example Basket2-0 to Basket2-3 for level 2.
        level.AllBaskets = Enumerable.Range(0, 7).Select(l => new LevelBaskets { _Baskets = Objs("Basket" + l + "-", 4, false) }).ToArray();
        foreach (var basket in level.AllBaskets.SelectMany(l => l._Baskets)) basket.AddComponent<Platform>();
        var player = Obj("Player");
        player.tag = "Play";
        player.AddComponent<Player>();
        player.AddComponent<Streching>();
        Ads();
        Script = level;
    }

    static void Ads()
    {
        // AddComponent does not call Awake. Engine.Load calls it after the builder returns, so the
        // ids set below are already in place when Awake reads them.
        var ads = Obj("Ads").AddComponent<AdsManager>();
        ads.unityGameId = "game";
        ads.bannerId = "banner";
        ads.interstitialId = "interstitial";
    }

    static void Show()
    {
        // Active objects are listed in creation order, which is the order the builder made them.
        Console.WriteLine("Screen: " + string.Join(", ", Engine.Objects.Where(o => o.activeSelf).Select(o => o.name)));
        if (Script is GameController level)
            Console.WriteLine("Score: " + level.ScoreText.text + "  Bar: " + level.fillerimage.fillAmount.ToString("0.00"));
    }

    public static void Main()
    {
        Start(0);
        Show();
        // The loop ends on Engine.Quit (set by Application.Quit), on end of input, or on "exit".
        for (string line; !Engine.Quit && (line = Console.ReadLine()) != null && line != "exit";)
        {
            var shown = Script;
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // The button is looked up by public method name through reflection. Extra words are
            // parsed as ints: "click OnLevelClick 3" calls OnLevelClick(3), and a word that is not
            // a number makes int.Parse throw.
            if (w.Length > 1 && w[0] == "click" && Script.GetType().GetMethod(w[1]) is { } button)
            {
                button.Invoke(Script, w.Skip(2).Select(n => (object)int.Parse(n)).ToArray());
                // One frame after the click lets Update react. A load the click asked for is
                // carried out at the end of this frame.
                Engine.Frame();
            }
            else if (line == "key escape")
                Engine.Press(KeyCode.Escape);
            else if (w.Length > 1 && w[0] == "wait")
                Engine.Run(float.Parse(w[1]));
            else
                Console.WriteLine("Type: click NAME [N], key escape, wait S or exit");
            // A scene loaded at the end of the last frame is shown after its first frame.
            if (Script != shown) Engine.Frame();
            // Printed after every line, even a rejected one.
            Show();
        }
    }
}

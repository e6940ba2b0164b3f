// The engine-user's part of the game, not one of its scripts: the objects each scene holds, the screen
// and frame rate, and a console that plays the time passing, the touches, and the messages that animation
// events and the scene's other objects send.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Serves both as the scene played when no argument is given and as the key under which
    /// RegisterScenes stores the opening scene's builder.
    /// </summary>
    private const string str_FirstScene = "first";
    private const string str_Usage = "usage: wait SECONDS | touch X Y DX [SECONDS] | send TAG MESSAGE [true|false|INT] | show TAG";

    public static void Main(string[] args)
    {
        // Must run before the key check and Engine.Start: it fills Engine.Scenes, and it sets the
        // frame rate from which each frame's time step is taken.
        RegisterScenes();
        // Only the first argument is read; any further arguments are ignored.
        string str_Scene = args.Length > 0 ? args[0] : str_FirstScene;
        if (!Engine.Scenes.ContainsKey(str_Scene))
        {
            Console.WriteLine("usage: example [" + string.Join("|", Engine.Scenes.Keys) + "]");
            return;
        }
        Engine.Start(str_Scene);
        string str_Line;
        // ReadLine gives null only at the end of input, so the game runs until input closes; a
        // line Command can't read prints the usage and reading goes on.
        while ((str_Line = Console.ReadLine()) != null)
        {
            if (!Command(str_Line))
            {
                Console.WriteLine(str_Usage);
            }
        }
    }

    public static void RegisterScenes()
    {
        // At 60 frames a second, "wait 1" plays 60 frames, each advancing Time.time by 1/60.
        Screen.width = 720;
        Screen.height = 1280;
        Application.targetFrameRate = 60;
        // The lambda's value is the assigned clip, which the Action discards; only the side effect
        // of building the object matters.
        Engine.Scenes[str_FirstScene] = () =>
            new GameObject("opening").AddComponent<FirstRanLoad>().AudioClipBackGround = new AudioClip { name = "opening music" };
        Engine.Scenes["loadToRanScene"] = () => new GameObject("loading").AddComponent<LoadToRanLoadScene>();
        for (int it_Scene = 0; it_Scene < 4; it_Scene++)
        {
            // The copy is needed because a C# for loop has one variable shared by every iteration.
            // Without it, each of the four builders would read the value after the loop ends,
            // which is 4, rather than 0 to 3.
            int it_LoadCartoonNum = it_Scene;
            Engine.Scenes["loadscene" + it_Scene] = () =>
            {
                new GameObject("loading").AddComponent<LoadToMainPlay>();
                GameObject head = new GameObject("head");
                head.AddComponent<MeshRenderer>();
                head.AddComponent<LoadHeadCartoon>().it_LoadCartoonNum = it_LoadCartoonNum;
            };
        }
        Engine.Scenes["mainplay"] = MainPlay;
    }

    /// <summary>
    /// The camera, the box and its parts, and the figure with every part that its scripts look up by
    /// tag; the two hand poses and the hand controls start hidden.
    /// </summary>
    private static void MainPlay()
    {
        // The camera only needs to exist under its tag; it gets no component beyond its Transform.
        Tagged("MainCamera");
        GameObject box = Tagged("BoxRotation");
        box.AddComponent<Animator>();
        box.AddComponent<AniBoxControl>();
        foreach (string str_Tag in new[] { "Door", "BoxBack", "BoxDianzi", "window", "BoxDownDianzi" })
        {
            Tagged(str_Tag).AddComponent<MeshRenderer>();
        }
        GameObject man = Tagged("colorman");
        man.transform.position = new Vector3(0.00164f, 0.3809f, 0);
        // Turns the figure half a turn about the vertical axis.
        man.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        // The stub animator has no transitions, so "Stand7" stays the state its scripts see until
        // something sets currentState again.
        man.AddComponent<Animator>().currentState = "Stand7";
        man.AddComponent<AniMeshControl>();
        man.AddComponent<ColorManControl>();
        // The flags give four groups. The figure's main parts are shown and touchable. The hats
        // are shown but get no collider. The two hands have a collider, but it starts off along
        // with the renderer. The remaining poses are hidden and have no collider.
        Parts(true, true, "body", "head", "lefthandtouch", "righthandtouch", "legleft", "legright");
        Parts(true, false, "hat1", "hat3", "hat4");
        Parts(false, true, "lefthand", "righthand");
        Parts(false, false, "body2right", "head2right", "lefthand2right", "legleft2right", "legright2right",
            "hat12right", "hat32right", "hat42right", "body3left", "head3left", "righthand3left", "legleft3left",
            "legright3left", "hat13left", "hat33left", "hat43left");
    }

    private static GameObject Tagged(string tag)
    {
        // Each object is named after its tag, so printed lines show the tag. FindGameObjectWithTag
        // returns the first match, so a repeated tag would hide later objects.
        return new GameObject(tag) { tag = tag };
    }

    private static void Parts(bool bl_Shown, bool bl_Touchable, params string[] tags)
    {
        foreach (string str_Tag in tags)
        {
            GameObject part = Tagged(str_Tag);
            // While a scene is being built, Engine.Print is silent, so switching a part off here
            // prints nothing.
            part.AddComponent<SkinnedMeshRenderer>().enabled = bl_Shown;
            if (bl_Touchable)
            {
                // The collider starts on or off together with the renderer, so a hidden part can't
                // be touched until its scripts enable it.
                part.AddComponent<MeshCollider>().enabled = bl_Shown;
            }
        }
    }

    /// <summary>
    /// Carries out one command line; false where the line can't be read.
    /// </summary>
    public static bool Command(string line)
    {
        // An empty or all-space line leaves no words, so FirstOrDefault gives null, no case
        // matches and the usage is printed.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // numbers[i] is words[i + 1], with NaN for any word that is not a number. For example,
        // "touch 100 200 5" gives {100, 200, 5}.
        float[] numbers = words.Skip(1).Select(Number).ToArray();
        // Looked up before the switch from the second word. It is null when there is no second
        // word or no object carries that tag.
        GameObject tagged = words.Length > 1 ? GameObject.FindGameObjectWithTag(words[1]) : null;
        switch (words.FirstOrDefault())
        {
            // For example, "wait 2" plays 120 frames at 60 frames a second.
            case "wait" when words.Length == 2 && !float.IsNaN(numbers[0]):
                Engine.Run(numbers[0]);
                return true;
            // Every number must parse. For example, "touch 100 200 5 0.5" gives Swipe(100, 200, 5,
            // 0.5), and without the fifth word a single frame is played.
            case "touch" when (words.Length == 4 || words.Length == 5) && !numbers.Any(float.IsNaN):
                Swipe(numbers[0], numbers[1], numbers[2], words.Length == 5 ? numbers[3] : 0);
                return true;
            case "send" when words.Length == 3 && tagged != null:
                tagged.SendMessage(words[2]);
                return true;
            // Only a bool or an int value is accepted. For example, "send colorman X 3.5" makes
            // Value return null, so the line is refused and the usage is printed.
            case "send" when words.Length == 4 && tagged != null && Value(words[3]) != null:
                tagged.SendMessage(words[2], Value(words[3]));
                return true;
            case "show" when words.Length == 2 && tagged != null:
                Console.WriteLine(words[1] + " position " + tagged.transform.position + " rotation " + tagged.transform.rotation.eulerAngles);
                return true;
        }
        return false;
    }

    private static float Number(string word)
    {
        // The invariant culture makes "0.5" parse the same under any locale. A failed parse gives
        // NaN, which the wait and touch cases reject.
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float ft_Number) ? ft_Number : float.NaN;
    }

    private static object Value(string word)
    {
        // bool is tried first and ignores case, so "True" and "false" are read as bools; any other
        // word must be an int, or null is returned.
        if (bool.TryParse(word, out bool bl_Value))
        {
            return bl_Value;
        }
        return int.TryParse(word, out int it_Value) ? it_Value : null;
    }

    /// <summary>
    /// One finger at (x, y) moving dx pixels each frame for that long, at least one frame, then lifted.
    /// </summary>
    private static void Swipe(float x, float y, float dx, float seconds)
    {
        // For example, 0.5 s gives 30 frames and 0 s gives 1. Math.Round rounds halves to even.
        int it_Frames = Math.Max(1, (int)Math.Round(seconds * Application.targetFrameRate));
        for (int it_Frame = 0; it_Frame < it_Frames; it_Frame++)
        {
            // Every frame carries a single Moved touch that has advanced dx from the frame before:
            // frame 0 is at x and frame 2 is at x + 2dx. No Began or Ended phase is ever sent.
            Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = new Vector2(x + dx * it_Frame, y), deltaPosition = new Vector2(dx, 0) } };
            Engine.Frame();
        }
        // The finger is cleared afterwards so that later frames see no touch.
        Input.touches = new Touch[0];
    }
}

/*
 * Drives a game through text commands. The constructor resets Host, builds the prefabs, registers
 * the scene builders by name, loads the chosen scene (Start by default) and runs its first frame.
 * Do turns click, key, type and wait into input and frames, then answers with Screen. Screen lists
 * the drawing objects of the active scene with their text, position, sprite, colour and off state.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// One run of the game: builds the scenes as Unity would load them, runs the frames and turns
    /// the player's commands into clicks, keys and typing.
    /// </summary>
    public partial class Session
    {
        private readonly string[] probes;

        /// <summary>
        /// Prefabs are built before Host.Scenes is filled, and an unknown scene name throws before
        /// anything is loaded.
        /// </summary>
        public Session(string[] probes, string scene = null)
        {
            Host.Reset();
            this.probes = probes;
            MakePrefabs();
            Host.Scenes.Clear();
            Host.Scenes["Start"] = StartScene;
            Host.Scenes["Menu"] = MenuScene;
            Host.Scenes["Settings Match"] = SettingsMatchScene;
            Host.Scenes["batlScen"] = () => BattleScene(false);
            Host.Scenes["batlScen online"] = () => BattleScene(true);
            Host.Scenes["DemoChat"] = DemoChatScene;
            if (!Host.Scenes.ContainsKey(scene ?? "Start")) throw new ArgumentException("no scene named " + scene);
            Host.Load(scene ?? "Start");
            Host.Frame();
        }

        /// <summary>Carries out one command and gives the screen, or says why it can't.</summary>
        public string Do(string command)
        {
            // The verb is the first word and the argument the trimmed rest: "click Play" gives
            // click and Play. A bare "wait" gives an empty argument, which float.TryParse rejects.
            string verb = command.Split(' ')[0], arg = command.Substring(verb.Length).Trim();
            switch (verb)
            {
                case "click":
                    var target = GameObject.Find(arg);
                    // GameObject.Find works by name, so an object that exists but draws nothing is
                    // refused as well.
                    if (target == null || !Draws(target)) return arg + " is not on screen";
                    Frame(() => Click(target));
                    return Screen();
                case "key":
                    // Enum.TryParse also accepts numbers, so "5" would give KeyCode 5, and the int
                    // check turns such arguments away.
                    if (!Enum.TryParse(arg, out KeyCode key) || int.TryParse(arg, out _)) return "no key " + arg;
                    Host.Press(key);
                    break;
                case "type":
                    var field = UnityEngine.Object.FindObjectOfType<TMP_InputField>();
                    if (field == null) return "no input field on screen";
                    field.text = arg;
                    break;
                case "wait":
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0)
                        return "wait takes seconds";
                    // The frame count is seconds / Host.FrameSeconds, rounded. These frames go
                    // straight to Host.Frame, so a scene loaded during a wait gets no extra first
                    // frame.
                    for (int i = 0; i < Math.Round(seconds / Host.FrameSeconds); i++) Host.Frame();
                    return Screen();
                default:
                    return "unknown command " + verb + " (click NAME, key K, type TEXT, wait S)";
            }
            // key and type fall through to one frame and the new screen.
            Frame();
            return Screen();
        }

        /// <summary>One frame; when it loads a scene, that scene's first frame too, as the start does.</summary>
        private static void Frame(Action input = null)
        {
            int scene = SceneManager.GetActiveScene().handle;
            Host.Frame(input);
            if (SceneManager.GetActiveScene().handle != scene) Host.Frame();
        }

        /// <summary>
        /// The Button's onClick runs only when it is interactable, while any pointer click handler
        /// on the object runs either way. Exceptions are logged so that a failing handler does not
        /// end the command loop.
        /// </summary>
        private static void Click(GameObject target)
        {
            try
            {
                var button = target.GetComponent<Button>();
                if (button != null && button.interactable) button.onClick.Invoke();
                target.GetComponent<IPointerClickHandler>()?.OnPointerClick(new PointerEventData());
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e);
            }
        }

        private static bool Draws(GameObject o) =>
            o.GetComponent<Graphic>() != null || o.GetComponent<TMP_InputField>() != null || o.GetComponent<SpriteRenderer>() != null;

        /// <summary>A sprite's parts are drawn with it, so a sprite right under another is not listed.</summary>
        private static bool PartOfSprite(GameObject o) =>
            o.transform.parent != null && o.transform.parent.gameObject.GetComponent<SpriteRenderer>() != null;

        /// <summary>
        /// Channels above 1 count as 1. White gives null, so no colour is shown; pure red and green
        /// get names, and anything else is listed, e.g. (1, 0.5, 0) gives 1,0.5,0.
        /// </summary>
        private static string ColorName(Color c)
        {
            float r = Math.Min(c.r, 1f), g = Math.Min(c.g, 1f), b = Math.Min(c.b, 1f);
            if (r == 1f && g == 1f && b == 1f) return null;
            if (r == 1f && g == 0f && b == 0f) return "red";
            if (r == 0f && g == 1f && b == 0f) return "green";
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##},{2:0.##}", r, g, b);
        }

        /// <summary>The scene's name, then each active object that draws something.</summary>
        public string Screen()
        {
            var screen = new StringBuilder("== " + SceneManager.GetActiveScene().name + " ==");
            // Line breaks in text become spaces, x is printed only for sprites, and (off) only for
            // a Button that is not interactable.
            foreach (var o in Host.SceneObjects.Where(o => Draws(o) && !PartOfSprite(o)))
            {
                screen.Append("\n" + o.name);
                string text = o.GetComponent<TMP_Text>()?.text ?? o.GetComponent<Text>()?.text ?? o.GetComponent<TMP_InputField>()?.text;
                if (text != null) screen.Append(" \"" + text.Replace("\n", " ") + "\"");
                if (o.GetComponent<SpriteRenderer>() != null)
                    screen.Append(" x=" + o.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture));
                var sprite = o.GetComponent<Image>()?.sprite;
                if (sprite != null) screen.Append(" <" + sprite.name + ">");
                var graphic = o.GetComponent<Graphic>();
                string color = graphic == null ? null : ColorName(graphic.color);
                if (color != null) screen.Append(" [" + color + "]");
                if (o.GetComponent<Button>() is Button b && !b.interactable) screen.Append(" (off)");
            }
            return screen.ToString();
        }
    }
}

/*
 * Small builders for scene objects, plus the four scene builders that Session registers. Obj makes
 * positioned objects, Panel adds an Image, Button adds a Button whose onClick runs the given
 * action, and Label adds a TMP_Text. Set writes named fields by reflection, and Add applies it to
 * a new component. Most scenes create their script components first, then the UI that calls their
 * methods, and finally hand the scripts their panels and fields with Set.
 */
using System;
using System.Reflection;
using Photon.Chat.Demo;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The scenes, built in code with the objects and references that the scripts expect.</summary>
    public partial class Session
    {
        /// <summary>
        /// The parent is set before localPosition, so x and y are relative to the parent, and an
        /// inactive object is switched off only after it is placed.
        /// </summary>
        private static GameObject Obj(string name, GameObject parent = null, float x = 0f, float y = 0f, bool active = true)
        {
            var o = new GameObject(name);
            if (parent != null) o.transform.parent = parent.transform;
            o.transform.localPosition = new Vector3(x, y, 0f);
            o.SetActive(active);
            return o;
        }

        /// <summary>Sets fields by name, public or private, as the scene's inspector values would.</summary>
        private static T Set<T>(T target, params (string field, object value)[] fields)
        {
            // For each pair the loop climbs from the runtime type through BaseType until a type
            // declares the field, because GetField does not return private fields of base classes.
            // A name that no type declares ends with type null and a NullReferenceException, and a
            // value of the wrong type makes SetValue throw.
            foreach (var (field, value) in fields)
                for (var type = target.GetType(); ; type = type.BaseType)
                {
                    var f = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (f == null) continue;
                    f.SetValue(target, value);
                    break;
                }
            return target;
        }

        private static T Add<T>(GameObject o, params (string, object)[] fields) where T : Component, new() =>
            Set(o.AddComponent<T>(), fields);

        private static GameObject Panel(string name, GameObject parent = null, bool active = true)
        {
            var panel = Obj(name, parent, active: active);
            panel.AddComponent<Image>();
            return panel;
        }

        private static GameObject Button(string name, GameObject parent, Action onClick)
        {
            var button = Panel(name, parent);
            button.AddComponent<Button>().onClick.AddListener(onClick);
            return button;
        }

        private static TMP_Text Label(string name, GameObject parent, string text = "") =>
            Add<TMP_Text>(Obj(name, parent), ("text", text));

        /// <summary>
        /// A sprite that holds only a name, which Screen prints as &lt;name&gt;.
        /// </summary>
        private static Sprite Art(string name) => new Sprite { name = name };

        private void StartScene()
        {
            var check = Add<Check>(Obj("Check"));
            // InternetCheck gets the probe URIs from the command line, while Connection and the
            // error panel start inactive.
            var internetCheck = Add<InternetCheck>(Obj("InternetCheck"), ("check", check), ("uris", probes));
            var connection = Add<Connection>(Obj("Connection", active: false));
            var errorPanel = Panel("ErrorPanel", active: false);
            Label("ErrorText", errorPanel, "No internet connection: online play is off");
            Button("Continue", errorPanel, check.Continute);
            Set(check, ("errorPanel", errorPanel), ("connection", connection), ("internetCheck", internetCheck));
        }

        private void MenuScene()
        {
            var menu = Add<Menu>(Obj("Menu"));
            var picture = Panel("MenuPicture");
            Button("Play", picture, menu.Load_batlScen);
            var online = Button("Online", picture, menu.Online);
            Button("Craftpix", picture, menu.GoToCraftpixURL);
            var settings = Panel("Settings");
            Button("HP100", settings, menu.Hp100);
            Button("HP50", settings, menu.Hp50);
            Button("HP2", settings, menu.Hp2);
            var death = Button("SuddenDeath", settings, menu.DethMode);
            var idle = Art("death idle");
            // The death button shows the idle sprite from the start, and both sprites go to Menu.
            death.GetComponent<Image>().sprite = idle;
            Set(menu, ("imgMenu", picture), ("ButtonOnline", online), ("imgSettings", settings), ("DeathButton", death),
                ("buttonIdle", idle), ("buttonPress", Art("death pressed")));
        }

        private void SettingsMatchScene()
        {
            var lobby = Add<Lobby>(Obj("Lobby"));
            var settingOnline = Add<SettingOnline>(Obj("SettingOnline"));
            Label("Title", null, "Room name (4 characters or more)");
            // The only TMP_InputField here, which the type command fills.
            var field = Obj("RoomName").AddComponent<TMP_InputField>();
            var errorPanel = Panel("ErrorPanel", active: false);
            Label("ErrorText", errorPanel, "The room name is too short");
            Button("OK", errorPanel, () => errorPanel.SetActive(false));
            var loadPanel = Panel("LoadPanel", active: false);
            Button("Create", null, lobby.CreateRoom);
            Button("Join", null, lobby.JoinRoom);
            Button("Back", null, settingOnline.BackOnMenu);
            Set(lobby, ("InputFieldNameRoom", field), ("ErrorPanel", errorPanel), ("LoadPanel", loadPanel));
        }

        private void DemoChatScene()
        {
            var window = Panel("ChatWindow");
            var channelText = Add<Text>(Obj("CurrentChannel", window));
            Add<ChatGui>(window, ("CurrentChannelText", channelText));
            foreach (string channel in new[] { "general", "random" })
            {
                var selector = Panel("Channel " + channel, window);
                Add<Text>(Obj("Label", selector));
                // Each selector is given its channel at build time, before any frame runs.
                selector.AddComponent<ChannelSelector>().SetChannel(channel);
            }
            Add<ChatAppIdCheckerUI>(Obj("AppIdChecker"), ("Description", Add<Text>(Obj("Description"))));
        }
    }
}

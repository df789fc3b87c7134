// Stand-in for the Rewired input library (not available here): players 0 and 1, actions by name answered from each
// player's keyboard map (DefaultInput.txt, the game's default input settings), and rebinding that changes the map.
// No gamepad is connected, so axes read 0.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Rewired
{
    public enum ControllerType
    {
        Keyboard
    }

    public enum Pole
    {
        Positive
    }

    public enum ModifierKeyFlags
    {
        None = 0
    }

    public class ActionElementMap
    {
        public int id { get; internal set; }
        public int actionId { get; internal set; }
        public KeyCode keyCode { get; internal set; }
    }

    public class ControllerMap
    {
        internal readonly List<ActionElementMap> elements = new List<ActionElementMap>();

        public ActionElementMap GetFirstButtonMapWithAction(string actionName)
        {
            int actionId = ReInput.ActionId(actionName);
            return elements.Find(e => e.actionId == actionId);
        }

        /// <summary>
        /// axisContribution and modifierKeyFlags are ignored in this stub, unlike Rewired, which
        /// stores both on the element; only the action and the key change here.
        /// </summary>
        public bool ReplaceElementMap(int elementMapId, int actionId, Pole axisContribution, KeyCode keyboardKey, ModifierKeyFlags modifierKeyFlags)
        {
            ActionElementMap element = elements.Find(e => e.id == elementMapId);
            if (element == null)
            {
                return false;
            }
            element.actionId = actionId;
            element.keyCode = keyboardKey;
            return true;
        }
    }

    public class Player
    {
        internal readonly ControllerMap keyboard = new ControllerMap();

        public ControllerHelper controllers { get; }

        internal Player()
        {
            controllers = new ControllerHelper(this);
        }

        public bool GetButton(string actionName)
        {
            return Any(actionName, Input.GetKey);
        }

        public bool GetButtonDown(string actionName)
        {
            return Any(actionName, Input.GetKeyDown);
        }

        public bool GetAnyButtonDown()
        {
            return keyboard.elements.Exists(e => Input.GetKeyDown(e.keyCode));
        }

        /// <summary>
        /// Always 0 in this stub; Rewired returns the action's axis value from the player's mapped
        /// controllers.
        /// </summary>
        public float GetAxisRaw(string actionName)
        {
            return 0f;
        }

        private bool Any(string actionName, Func<KeyCode, bool> state)
        {
            int actionId = ReInput.ActionId(actionName);
            return keyboard.elements.Exists(e => e.actionId == actionId && state(e.keyCode));
        }

        public class ControllerHelper
        {
            public MapHelper maps { get; }

            internal ControllerHelper(Player player)
            {
                maps = new MapHelper(player);
            }

            public class MapHelper
            {
                private readonly Player player;

                internal MapHelper(Player player)
                {
                    this.player = player;
                }

                // Only keyboard 0's map 0 exists here.
                public ControllerMap GetMap(ControllerType controllerType, int controllerId, int mapId)
                {
                    return controllerType == ControllerType.Keyboard && controllerId == 0 && mapId == 0 ? player.keyboard : null;
                }
            }
        }
    }

    public static class ReInput
    {
        private static readonly List<string> actions = new List<string>();
        private static PlayerHelper playerHelper;

        public static PlayerHelper players
        {
            get { return playerHelper ?? (playerHelper = new PlayerHelper()); }
        }

        internal static int ActionId(string actionName)
        {
            int id = actions.IndexOf(actionName);
            if (id < 0)
            {
                actions.Add(actionName);
                id = actions.Count - 1;
            }
            return id;
        }

        public class PlayerHelper
        {
            private readonly Player[] players = { new Player(), new Player() };

            internal PlayerHelper()
            {
                using (StreamReader reader = new StreamReader(typeof(ReInput).Assembly.GetManifestResourceStream("Rewired.DefaultInput.txt")))
                {
                    int elementId = 0;
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                        if (words.Length < 3 || words[0].StartsWith("#"))
                        {
                            continue;
                        }
                        for (int i = 2; i < words.Length; i++)
                        {
                            players[int.Parse(words[0])].keyboard.elements.Add(new ActionElementMap { id = elementId++, actionId = ActionId(words[1]), keyCode = (KeyCode)Enum.Parse(typeof(KeyCode), words[i]) });
                        }
                    }
                }
            }

            public Player GetPlayer(int playerId)
            {
                return players[playerId];
            }
        }
    }
}

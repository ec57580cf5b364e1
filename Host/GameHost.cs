/*
 * Runs the game without a screen or keyboard. Register gives each scene a builder that makes its
 * game objects and components in code, wires their labels, sprites and managers, and fills the
 * button table. Run turns one text command into a key press, a three-point pointer drag or a
 * button callback, then steps engine frames until a frame loads no scene. Screen then renders the
 * result as text. _scene and _buttons are reset on every scene build, so only the current scene's
 * buttons can be clicked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Game;
using Lexic;
using Managers;
using Mobs;
using Player;
using Tiles.Sets;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Tilemaps;
using UnityEngine.UI;
using Utils;

namespace Host
{
    // Does Unity's part: builds each scene's objects in code, feeds typed commands in as input and prints each frame
    public class GameHost
    {
        /// <summary>
        /// Looked up on the whole trimmed command, so "up" is a key press while "swipe up" misses
        /// here and reaches the swipe branch.
        /// </summary>
        private static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
        {
            { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow }, { "left", KeyCode.LeftArrow },
            { "right", KeyCode.RightArrow }, { "-", KeyCode.Minus }, { "=", KeyCode.Equals }
        };

        /// <summary>
        /// Unit directions that Run scales into a drag 100 units long.
        /// </summary>
        private static readonly Dictionary<string, Vector3> Swipes = new Dictionary<string, Vector3>
        {
            { "up", new Vector3(0, 1, 0) }, { "down", new Vector3(0, -1, 0) },
            { "left", new Vector3(-1, 0, 0) }, { "right", new Vector3(1, 0, 0) }
        };

        /// <summary>
        /// Set by the wrapper in Register when a scene builds; Screen prints it as the heading and
        /// draws the tile grid only when it is "Main".
        /// </summary>
        private string _scene;
        /// <summary>
        /// Click targets of the current scene only, cleared before each build.
        /// </summary>
        private readonly Dictionary<string, Action> _buttons = new Dictionary<string, Action>();

        public GameHost()
        {
            Register("Start", BuildStart);
            Register("Tutorial", BuildTutorial);
            Register("Safehouse", BuildSafehouse);
            Register("Main", BuildMain);
            Register("End", BuildEnd);
            SceneManager.LoadScene("Start");
            // Frame returns true only when it has just built a pending scene, so this loop keeps
            // stepping until a frame loads nothing; the Start scene is built, woken and run for at
            // least one more frame before the constructor returns.
            while (Engine.Frame())
            {
            }
        }

        public string Run(string command)
        {
            // The limit of 2 keeps the rest of the line as one word: "click restart" gives
            // ["click", "restart"], but "swipe  up" with two spaces gives " up", which no table
            // holds.
            var words = command.Trim().Split(' ', 2);
            if (Keys.TryGetValue(command.Trim(), out var key))
            {
                Input.Press(key);
            }
            else if (words[0] == "swipe" && words.Length == 2 && Swipes.TryGetValue(words[1], out var way))
            {
                // The drag runs through three points, for example (0,0), (-50,0) and (-100,0) for
                // "swipe left".
                Input.Pointer.Add(new Vector3(0, 0, 0));
                Input.Pointer.Add(new Vector3(way.x * 50, way.y * 50, 0));
                Input.Pointer.Add(new Vector3(way.x * 100, way.y * 100, 0));
            }
            else if (words[0] == "click" && words.Length == 2 && _buttons.TryGetValue(words[1], out var click))
            {
                // The callback runs at once, before the frames below.
                click();
            }
            else if (command.Trim() != "")
            {
                // An unknown or malformed command returns this help and runs no frame; an empty
                // line passes every branch and only advances frames.
                return "commands: up, down, left, right, -, =, swipe up|down|left|right, click "
                       + string.Join("|", _buttons.Keys) + ", or an empty line";
            }
            while (Engine.Frame())
            {
            }
            return Screen();
        }

        public string Screen()
        {
            var screen = new StringBuilder("== " + _scene + " ==\n");
            foreach (var gameObject in Engine.Objects)
            {
                var text = gameObject.GetComponent<Text>();
                // Objects with no Text, or with null or empty text, print nothing.
                if (string.IsNullOrEmpty(text?.text)) continue;
                // Rich-text tags are stripped non-greedily, so "<b>Hit</b>" prints as "Hit".
                screen.Append(gameObject.name + ": " + Regex.Replace(text.text, "<.*?>", ""));
                if (gameObject.tag == "Log")
                {
                    var position = gameObject.transform.position;
                    var c = text.color;
                    // Each channel is scaled by 255 and truncated, then printed as two hex digits:
                    // 1 gives FF and 0.4 gives 66.
                    screen.Append($" (at {position.x},{position.y}, colour #{(int)(c.r * 255):X2}{(int)(c.g * 255):X2}{(int)(c.b * 255):X2})");
                }
                screen.Append('\n');
            }
            // Only the Main builder makes tilemaps.
            if (_scene != "Main") return screen.ToString();

            // Ordered top layer first, since the first layer that holds a sprite in a cell wins: a
            // mob standing on terrain prints the mob's letter.
            var layers = new[] { GameManager.UiLayer, GameManager.CharactersLayer, GameManager.MobsLayer, GameManager.DecorationLayer, GameManager.TerrainLayer };
            // Fourteen rows from y 12 down to -1, so higher rows print first, and eleven columns
            // from x 0 to 10.
            for (var y = 12; y >= -1; y--)
            {
                for (var x = 0; x <= 10; x++)
                {
                    var sprite = layers.Select(l => l.GetSprite(Map.O(x, y))).FirstOrDefault(s => s != null);
                    // Every sprite is named by a single character (see Blank), so each cell prints
                    // one character, with "." where no layer has a sprite.
                    screen.Append(sprite?.name ?? ".");
                }
                screen.Append('\n');
            }
            return screen.ToString();
        }

        private void Register(string name, Action build)
        {
            // The NameGen object is made before the scene's builder runs, because BuildMain finds
            // it by tag and attaches the managers to it.
            SceneManager.Builders[name] = () =>
            {
                _scene = name;
                _buttons.Clear();
                new GameObject("NameGen") { tag = "NameGen" }.AddComponent<NameGenerator>();
                build();
            };
        }

        private void BuildStart()
        {
            var startScreen = new GameObject("StartScreen").AddComponent<StartScreen>();
            startScreen.HighscoreText = Label("HighscoreText");
            _buttons["start"] = startScreen.StartGame;
        }

        private void BuildTutorial()
        {
            _buttons["start"] = new GameObject("Tutorial").AddComponent<Tutorial>().StartGame;
        }

        private void BuildSafehouse()
        {
            var safehouse = new GameObject("Safehouse").AddComponent<Safehouse>();
            safehouse.NightText = Label("NightText");
            safehouse.AquiredText = Label("AquiredText");
            safehouse.TotalText = Label("TotalText");
            safehouse.FirstButtonText = Label("1");
            safehouse.SecondButtonText = Label("2");
            safehouse.ThirdButtonText = Label("3");
            // Buttons "1" to "3" pick crypt indices 0 to 2.
            _buttons["1"] = () => safehouse.ChooseCrypt(0);
            _buttons["2"] = () => safehouse.ChooseCrypt(1);
            _buttons["3"] = () => safehouse.ChooseCrypt(2);
        }

        private void BuildEnd()
        {
            var killScreen = new GameObject("KillScreen").AddComponent<KillScreen>();
            killScreen.KillText = Label("KillText");
            _buttons["restart"] = killScreen.Restart;
            _buttons["quit"] = killScreen.Quit;
        }

        private void BuildMain()
        {
            // This is the NameGen object from Register, so all five managers sit on one game
            // object.
            var managers = GameObject.FindGameObjectWithTag("NameGen");
            var gameManager = managers.AddComponent<GameManager>();
            var playerController = managers.AddComponent<PlayerController>();
            var mobController = managers.AddComponent<MobController>();
            managers.AddComponent<CryptManager>();
            var viewManager = managers.AddComponent<ViewManager>();

            gameManager.Terrain = new GameObject("Terrain").AddComponent<Tilemap>();
            gameManager.Characters = new GameObject("Characters").AddComponent<Tilemap>();
            gameManager.Mobs = new GameObject("Mobs").AddComponent<Tilemap>();
            gameManager.Decoraction = new GameObject("Decoraction").AddComponent<Tilemap>();
            // GameManager and ViewManager are given the same Ui tilemap.
            gameManager.Ui = viewManager.LayerUi = new GameObject("Ui").AddComponent<Tilemap>();

            var globals = new GameObject("Global").AddComponent<Globals>();
            globals.StairsDown = Blank('>');
            globals.StairsUp = Blank('<');
            globals.Coffin = Blanks("c");
            globals.Urn = Blanks("u");
            globals.Alter = Blanks("a");
            globals.Throne = Blanks("t");
            globals.Bones = Blanks("b");
            globals.Headstone = Blanks("h");
            globals.Pillar = Blanks("o");
            // Two sprites, named "/" and "\".
            globals.Switch = Blanks("/\\").ToArray();

            var environmentManager = new GameObject("EnvironmentManager").AddComponent<EnvironmentManager>();
            environmentManager.Mausoleum = EnvironmentSetOf("Mausoleum", "#=");
            environmentManager.Temple = EnvironmentSetOf("Temple", "|-");
            environmentManager.Catacomb = EnvironmentSetOf("Catacomb", "%~");
            environmentManager.Exterior = EnvironmentSetOf("Exterior", ":^");

            // Only made here, to be found by its tag.
            new GameObject("Canvas") { tag = "Canvas" };
            viewManager.CryptName = Label("CryptName");
            viewManager.CryptFloor = Label("CryptFloor");
            viewManager.Score = Label("Score");

            // A prefab: an asset to clone, not an object of the scene
            var logPrefab = new GameObject("Log") { tag = "Log" };
            logPrefab.AddComponent<Text>().color = new Color(1, 1, 1);
            // Log text starts white, and LogText is given three colours: grey, pale yellow and
            // white.
            logPrefab.AddComponent<LogText>().Colors = new[] { new Color(0.4f, 0.4f, 0.4f), new Color(0.8f, 0.8f, 0.6f), new Color(1, 1, 1) };
            // Once removed from the list, the prefab is not printed by Screen and gets no Start or
            // Update. The engine wakes only listed objects after a build, so the prefab's LogText
            // gets no Awake either, while clones made by Instantiate are listed and are woken as
            // they are added.
            Engine.Objects.Remove(logPrefab);
            viewManager.LogTextPrefab = logPrefab;

            playerController.PlayerSprite = Blank('@');
            // Both sets are three sprites named "0", "1" and "2".
            playerController.HpSprites = Blanks("012").ToArray();
            playerController.FearSprites = Blanks("012").ToArray();

            mobController.WraithSprites = Blanks("W");
            mobController.ShamblerSprites = Blanks("S");
            mobController.InterredSprites = Blanks("I");
            mobController.CreatureSprites = Blanks("C");
            mobController.AbominationSprites = Blanks("A");
            mobController.HorrorSprites = Blanks("H");

            new GameObject("InputManager").AddComponent<InputManager>().Pc = playerController;
        }

        private static Text Label(string name)
        {
            // Screen prints the label under this name once its text is set.
            return new GameObject(name).AddComponent<Text>();
        }

        private static EnvironmentSet EnvironmentSetOf(string name, string walls)
        {
            var set = new GameObject(name).AddComponent<EnvironmentSet>();
            // The first character names the fill sprite and the second the horizontal one, so "#="
            // gives "#" and "=".
            set.Fill = Blanks(walls.Substring(0, 1));
            set.Horizontal = Blanks(walls.Substring(1, 1));
            set.DoorOpen = Blank('\'');
            set.DoorClosed = Blank('+');
            return set;
        }

        // Art is not shipped: each sprite is a blank placeholder named by the character the screen prints for it
        private static Sprite Blank(char shown)
        {
            // Each call makes a new Sprite, so two calls with the same character give two separate
            // sprites.
            return new Sprite { name = shown.ToString() };
        }

        private static List<Sprite> Blanks(string shown)
        {
            // One sprite per character, in order: "012" gives three.
            return shown.Select(Blank).ToList();
        }
    }
}

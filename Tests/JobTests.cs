/*
 * Each test plays one job through a GameHost: Play feeds text commands to Run and returns the
 * printed screen, and assertions read that screen together with the static game state
 * (PersistentData, CryptManager, GameManager). That state is static and shared by every test, so
 * the constructor resets it before each test and parallel runs are switched off. Some tests build
 * a new host mid-test to act as a relaunch, with PlayerPrefs still on the same file. Put and
 * GoToLastFloor change the state directly, and the next Play shows the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dungeon;
using Game;
using Host;
using Managers;
using Mobs;
using Player;
using Tiles;
using UnityEngine;
using Utils;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // One test a job of shared/JOBS.md, played through the console host's scenes and frames
    public class JobTests
    {
        /// <summary>
        /// Replaced inside some tests to act as a relaunch; the PlayerPrefs file stays the same, so
        /// the stored highscore carries over.
        /// </summary>
        private GameHost _host;

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test and clears the
        /// static values the previous test left behind.
        /// </summary>
        public JobTests()
        {
            // A fresh empty temp file makes the highscore start at $0, as the first test expects.
            PlayerPrefs.FilePath = Path.GetTempFileName();
            PersistentData.Nights = 0;
            PersistentData.Score = 0;
            PersistentData.FloorScore = 0;
            CryptManager.ActiveFloor = 0;
            // Made after the reset, because the start screen it shows already reads the highscore
            // from PlayerPrefs.
            _host = new GameHost();
        }

        /// <summary>
        /// Read live on each use, so after Descend, Ascend or a new crypt they refer to whatever is
        /// active now.
        /// </summary>
        private static List<Floor> Floors => CryptManager.ActiveCrypt.Floors;
        private static Ghoul Player => GameManager.Pc.Player;

        /// <summary>
        /// The fold is seeded with the current screen, so with no commands it returns that screen.
        /// Otherwise each Run's output replaces the last one, and only the screen after the final
        /// command is returned.
        /// </summary>
        private string Play(params string[] commands)
        {
            return commands.Aggregate(_host.Screen(), (_, command) => _host.Run(command));
        }

        private string EnterCrypt()
        {
            // Start screen, then tutorial, then safehouse, then the first offered crypt.
            return Play("click start", "click start", "click 1");
        }

        /// <summary>
        /// Moves the player with no command and no frame; the next Play shows the new spot.
        /// </summary>
        private static void Put(int x, int y)
        {
            GameManager.Pc.Place(Map.O(x, y));
        }

        /// <summary>
        /// Runs no host command, so nothing is drawn until the next Play.
        /// </summary>
        private static void GoToLastFloor()
        {
            while (CryptManager.ActiveFloor < Floors.Count - 1) CryptManager.Descend();
        }

        [Fact]
        public void StartScreenShowsTheHighscoreAndOpensTheTutorial()
        {
            Assert.Contains("HighscoreText: highscore: $0", _host.Screen());
            // The new host must read the stored value back from the same temp file.
            PlayerPrefs.SetInt("highscore", 42);
            _host = new GameHost();
            Assert.Contains("HighscoreText: highscore: $42", _host.Screen());

            // Emptying the choices first shows that opening the tutorial is what fills them.
            Array.Clear(PersistentData.CryptChoices);
            Assert.StartsWith("== Tutorial ==", Play("click start"));
            Assert.All(PersistentData.CryptChoices, c => Assert.False(string.IsNullOrEmpty(c.Name)));
        }

        [Fact]
        public void TutorialOpensTheSafehouse()
        {
            Play("click start");
            Assert.StartsWith("== Safehouse ==", Play("click start"));
        }

        [Fact]
        public void SafehouseCountsTheNightBanksTheLootAndOffersThreeCrypts()
        {
            Play("click start");
            // A snapshot, so the test can check the safehouse rolls new crypts instead of reusing
            // these.
            var offered = PersistentData.CryptChoices.ToArray();
            // Expected screen: night 2+1 = 3, loot $30, total 100+30 = 130.
            PersistentData.Nights = 2;
            PersistentData.Score = 100;
            PersistentData.FloorScore = 30;

            var screen = Play("click start");
            Assert.Contains("NightText: Night 3\n", screen);
            Assert.Contains("AquiredText: Aquired . . . . $30\n", screen);
            Assert.Contains("TotalText: 130\n", screen);
            for (var i = 0; i < 3; i++)
            {
                Assert.DoesNotContain(PersistentData.CryptChoices[i], offered);
                Assert.Contains($"{i + 1}: {PersistentData.CryptChoices[i].Name}\n", screen);
            }

            // "click 3" picks index 2 of the choices.
            screen = Play("click 3");
            Assert.StartsWith("== Main ==", screen);
            Assert.Same(PersistentData.CryptChoices[2], CryptManager.ActiveCrypt);
            Assert.Contains("CryptName: " + PersistentData.CryptChoices[2].Name + "\n", screen);
        }

        [Fact]
        public void EnteringACryptBuildsItsFloors()
        {
            var screen = EnterCrypt();
            Assert.Contains(Floors.Count, new[] { 4, 6, 8 });
            Assert.Contains("CryptName: " + CryptManager.ActiveCrypt.Name + "\n", screen);
            Assert.Contains("CryptFloor: Cenotaph\n", screen);

            Assert.Equal("Cenotaph", Floors[0].Name);
            Assert.Equal(Map.O(5, 1), Player.Position);
            Assert.True(Floors[0].Entrance.Locked);
            Assert.Same(Floors[0].Entrance, GameManager.TerrainLayer.GetTile(Map.O(5, 0)));
            Assert.IsType<Exit>(GameManager.TerrainLayer.GetTile(Map.O(5, -1)));
            // The player's row at y=1 with the locked entrance row under it.
            Assert.Contains("\n#....@....#\n=====+=====\n", screen);

            foreach (var floor in Floors.Skip(1).SkipLast(1))
            {
                Assert.Equal("Catacombs", floor.Name);
                Assert.Single(floor.Mobs);
                Assert.True(floor.Tiles.OfType<Pillar>().Any() || floor.Tiles.OfType<Door>().Any() || floor.Tiles[2, 8] is Wall);
                Assert.Same(EnvironmentManager.GetTileSet(Environments.Catacomb), ((Wall)floor.Tiles[0, 0]).Environment);
            }

            var last = Floors.Last();
            Assert.Equal("Mausoleum", last.Name);
            Assert.IsType<Switch>(last.Tiles[5, 9]);
            Assert.IsType<Throne>(last.Tiles[5, 8]);
            Assert.IsType<Altar>(last.Tiles[5, 6]);
            Assert.IsType<Urn>(last.Tiles[4, 6]);
            Assert.IsType<Urn>(last.Tiles[6, 6]);
            Assert.IsType<Interred>(Assert.Single(last.Mobs));
            Assert.Same(EnvironmentManager.GetTileSet(Environments.Temple), ((Wall)last.Tiles[0, 0]).Environment);

            // Select is lazy, so the 60 rerolls are built while Assert.Contains walks the
            // sequence. Each reroll replaces CryptChoices but leaves the active crypt alone.
            var counts = Enumerable.Range(0, 60).Select(_ =>
            {
                PersistentData.GenerateCryptChoices();
                return PersistentData.CryptChoices[0].MakeFloors().Floors.Count;
            });
            Assert.Contains(8, counts);
        }

        [Fact]
        public void ArrowKeysMoveThePlayerUntilAWallAndGiveTheMobsATurn()
        {
            EnterCrypt();
            // From (5,1), up gives (5,2) and right gives (6,2).
            Play("up", "right");
            Assert.Equal(Map.O(6, 2), Player.Position);
            Play("down", "left");
            Assert.Equal(Map.O(5, 1), Player.Position);

            var turns = 0;
            // Counts Move invocations. From x=5, four lefts reach x=1 and the fifth hits the wall,
            // yet the assertion expects five turns, so a blocked step still counts.
            GameManager.Move.AddListener(() => turns++);
            Play("left", "left", "left", "left", "left");
            Assert.Equal(Map.O(1, 1), Player.Position);
            Assert.Equal(5, turns);
        }

        [Fact]
        public void SwipesMoveThePlayerOfTheCurrentSceneOnly()
        {
            EnterCrypt();
            Play("swipe up");
            Assert.Equal(Map.O(5, 2), Player.Position);

            // Two "-" take health from 2 to 0 and lead to the end screen. Restart and "click 1"
            // enter a new crypt. The swipe must move only that scene's player, and a single '@'
            // shows the old one is not drawn.
            var screen = Play("-", "-", "click restart", "click 1", "swipe left");
            Assert.Equal(Map.O(4, 1), Player.Position);
            Assert.Single(screen, c => c == '@');
        }

        [Fact]
        public void BumpingIntoDoorsAndLootTiles()
        {
            EnterCrypt();
            // The first bump on the locked entrance logs and leaves the player at (5,1). Once
            // unlocked, one bump opens it without moving and the next steps onto (5,0).
            Assert.Contains("Log: The Door is Locked!", Play("down"));
            Assert.Equal(Map.O(5, 1), Player.Position);
            Floors[0].Entrance.Locked = false;
            Play("down");
            Assert.True(Floors[0].Entrance.IsOpen);
            Assert.Equal(Map.O(5, 1), Player.Position);
            Play("down");
            Assert.Equal(Map.O(5, 0), Player.Position);

            ((Coffin)Floors[0].Tiles[3, 3]).Loot = new Loot(7);
            Put(4, 3);
            Assert.Contains("Log: A quick $7", Play("left"));
            Assert.Equal(7, PersistentData.FloorScore);
            Assert.Contains("Log: Just Bones...", Play("left"));
            ((Altar)Floors[0].Tiles[5, 6]).Loot = null;
            Put(5, 5);
            Assert.Contains("Log: The ancient text glows", Play("up"));

            GoToLastFloor();
            ((Urn)Floors.Last().Tiles[4, 6]).Loot = null;
            Put(4, 5);
            Assert.Contains("Log: Only Ashes...", Play("up"));
            Assert.Equal(Map.O(4, 5), Player.Position);
        }

        [Fact]
        public void StairsLeadDownAndUpAndFloorsKeepTheirState()
        {
            EnterCrypt();
            Floors[0].Entrance.Locked = false;
            Play("down");
            // Stepping up from (5,9) leads to floor 1 at (5,1). Going back down returns to (5,9)
            // on floor 0, with the entrance drawn as opened.
            Put(5, 9);

            var screen = Play("up");
            Assert.Equal(1, CryptManager.ActiveFloor);
            Assert.Contains("CryptFloor: Catacombs\n", screen);
            Assert.Equal(Map.O(5, 1), Player.Position);
            Assert.Contains("%", screen);
            // The mob and its cell are recorded so the test can check it leaves the mob layer
            // while its floor is away and is back, at most one step off, on return.
            var mob = Floors[1].Mobs[0];
            var left = mob.Position;

            screen = Play("down");
            Assert.Equal(0, CryptManager.ActiveFloor);
            Assert.Contains("CryptFloor: Cenotaph\n", screen);
            Assert.Equal(Map.O(5, 9), Player.Position);
            Assert.Contains("\n=====\'=====\n", screen);
            Assert.Null(GameManager.MobsLayer.GetTile(left));

            Play("up");
            Assert.Same(mob, GameManager.MobsLayer.GetTile(mob.Position));
            Assert.InRange(Math.Abs(mob.Position.x - left.x) + Math.Abs(mob.Position.y - left.y), 0, 1);
        }

        [Fact]
        public void TheSwitchUnsealsTheCryptAndTheEntranceLeadsToTheSafehouse()
        {
            EnterCrypt();
            GoToLastFloor();
            // Bumping left from (6,9) works the switch at (5,9).
            Put(6, 9);
            Assert.Contains("Log: The crypt has unsealed!", Play("left"));
            Assert.False(Floors[0].Entrance.Locked);

            while (CryptManager.ActiveFloor > 0) CryptManager.Ascend();
            Put(5, 1);
            PersistentData.FloorScore = 12;
            // From (5,1): open the unlocked entrance, step onto (5,0), step onto the Exit at
            // (5,-1). Nights reach 2 because EnterCrypt already passed the safehouse once, and
            // Score becomes 0+12.
            var screen = Play("down", "down", "down");
            Assert.StartsWith("== Safehouse ==", screen);
            Assert.Contains("NightText: Night 2\n", screen);
            Assert.Contains("AquiredText: Aquired . . . . $12\n", screen);
            Assert.Equal(12, PersistentData.Score);
        }

        [Fact]
        public void MobsChaseHurtWanderAndAreKnockedBack()
        {
            EnterCrypt();
            GoToLastFloor();
            var interred = Floors.Last().Mobs[0];
            Assert.Equal(Map.O(5, 7), interred.Position);

            // After "up" to (8,7), the mob steps from (5,7) toward the player, to (6,7).
            Put(8, 6);
            Play("up");
            Assert.Equal(Map.O(6, 7), interred.Position);

            // Stepping left to (7,7) puts the player next to the mob, which hits: health 2 becomes
            // 1.
            Assert.Contains("Log: Damn!", Play("left"));
            Assert.Equal(1, Player.Health);
            Assert.Equal(Map.O(6, 7), interred.Position);

            // Bumping the mob knocks it back to (5,7) and the player stays at (7,7).
            Assert.Contains("Log: Away from me!", Play("left"));
            Assert.Equal(Map.O(5, 7), interred.Position);
            Assert.Equal(Map.O(7, 7), Player.Position);
            Assert.Equal(1, Player.Health);

            // Far from the player, the mob wanders one step sideways, to (4,7) or (6,7).
            Put(9, 1);
            Play("right");
            Assert.Contains(interred.Position, new[] { Map.O(4, 7), Map.O(6, 7) });

            // Pillars go left, right and above the mob. The cell below, (4,6) or (6,6), is an urn,
            // so all four sides are blocked and it must stay put.
            var walledIn = interred.Position;
            foreach (var cell in new[] { new Vector3Int(-1, 0, 0), new Vector3Int(1, 0, 0), new Vector3Int(0, 1, 0) }.Select(d => walledIn + d))
            {
                if (GameManager.TerrainLayer.GetTile(cell) == null) GameManager.TerrainLayer.SetTile(cell, ScriptableObject.CreateInstance<Pillar>());
            }
            Play("left");
            GameManager.Pc.Place(walledIn + new Vector3Int(0, -2, 0));
            Play("down");
            Assert.Equal(walledIn, interred.Position);
        }

        [Fact]
        public void ScreenShowsHealthScoreAndFadingMessages()
        {
            EnterCrypt();
            // The sprite at this UI cell is named after the health: 2, then 1 after "-".
            Assert.Equal("2", GameManager.UiLayer.GetSprite(Map.O(9, 12)).name);
            Play("-");
            Assert.Equal("1", GameManager.UiLayer.GetSprite(Map.O(9, 12)).name);

            // The log is white for two frames, then drifts by 0.25 a frame and darkens, and it is
            // gone on the fifth screen.
            PersistentData.FloorScore = 9;
            var screen = Play("down");
            Assert.Contains("Score: $9\n", screen);
            Assert.Contains("Log: The Door is Locked! (at 0,-4, colour #FFFFFF)", screen);
            Assert.Contains("colour #FFFFFF", Play(""));
            Assert.Contains("Log: The Door is Locked! (at 0.25,-3.75, colour #CCCC99)", Play(""));
            Assert.Contains("Log: The Door is Locked! (at 0.5,-3.5, colour #666666)", Play(""));
            Assert.DoesNotContain("Log:", Play(""));

            Play("down");
            Put(5, 9);
            // Changing floor clears the log.
            Assert.DoesNotContain("Log:", Play("up"));
        }

        [Fact]
        public void DebugKeysTakeAndGiveHealthUpToTwo()
        {
            EnterCrypt();
            // "-" takes health to 1, and two "=" stop at 2.
            Play("-");
            Assert.Equal(1, Player.Health);
            Play("=", "=");
            Assert.Equal(2, Player.Health);
        }

        [Fact]
        public void DeathShowsTheKillScreenKeepsTheHighscoreAndStartsAgain()
        {
            EnterCrypt();
            // The crypt's name is quoted as the killer in the kill text.
            var interred = CryptManager.ActiveCrypt.Name;
            // Two descents reach a Catacombs floor, whose name the kill text uses.
            CryptManager.Descend();
            CryptManager.Descend();
            PersistentData.Score = 50;

            var screen = Play("-", "-");
            Assert.StartsWith("== End ==", screen);
            Assert.Contains($"KillText: You were caught by {interred} in their Catacombs. You managed to aquire $50 in your 1 nights on earth.", screen);
            Assert.Contains("highscore: $50", Play("click quit"));

            // Acts as a relaunch; the highscore of 50 comes back from the same prefs file.
            _host = new GameHost();
            Assert.Contains("highscore: $50", _host.Screen());
            Assert.Contains("CryptFloor: Cenotaph\n", EnterCrypt());

            PersistentData.Score = 20;
            // A lower score of 20 leaves the stored 50, and restart starts over at night 1 with a
            // total of 0.
            screen = Play("-", "-", "click restart");
            Assert.Equal(50, PlayerPrefs.GetInt("highscore"));
            Assert.Contains("NightText: Night 1\n", screen);
            Assert.Contains("TotalText: 0\n", screen);
        }

        [Fact]
        public void DiceRollWithinTheirRangeAndPrintTheirNotation()
        {
            // 2d6+3: minimum 2+3 = 5, maximum 12+3 = 15. The 1000 rolls are expected to reach both
            // ends.
            var dice = new Dice(2, 6, 3);
            Assert.Equal("2d6+3", dice.ToString());
            Assert.Equal("1d4", new Dice(1, 4).ToString());
            Assert.Equal(5, dice.Min());
            Assert.Equal(15, dice.Max());
            var rolls = Enumerable.Range(0, 1000).Select(_ => dice.Roll()).ToList();
            Assert.Equal(dice.Min(), rolls.Min());
            Assert.Equal(dice.Max(), rolls.Max());
        }
    }
}

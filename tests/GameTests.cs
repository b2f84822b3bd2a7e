// One test a job of shared/JOBS.md, then the rules they rest on; each starts the game as play/ does.
// The engine's state is shared, so the tests stay in this one class, whose tests xunit runs one at a time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Every test first calls Play.fStart, which loads scene 0 again and replaces Engine.vScene, so a
/// test sees no object of an earlier test's scene; static fields such as AudioListener.pause do
/// carry over.
/// </summary>
public class GameTests {
	/// <summary>
	/// The button's frame asks for the level, and Engine.Frame loads it at that frame's end, so the
	/// returned screen is already that of the new scene, whose behaviours have run Awake but not
	/// yet Start.
	/// </summary>
	static string fLevel(string vButton) {
		Play.fStart();
		return Play.fCommand("button " + vButton);
	}

	/// <summary>
	/// Find gives null for a number past the level's planets, and GetComponent on it then throws;
	/// Level 1 has Planet 0 to Planet 4.
	/// </summary>
	static Planet fPlanet(int i) {
		return Engine.vScene.Find(go => go.name == "Planet " + i).GetComponent<Planet>();
	}

	// The ships in flight.
	static IEnumerable<Unit> fUnits() {
		// The unit prefabs are not in Engine.vScene, so only the copies made by Instantiate are
		// counted.
		return Engine.vScene.Select(go => go.GetComponent<Unit>()).Where(u => u != null);
	}

	static Scripthandler fHandler() {
		return GameObject.FindWithTag("MainCamera").GetComponent<Scripthandler>();
	}

	[Fact]
	public void MenuShowsArtAndLoadsEachScene() {
		Play.fStart();
		Assert.StartsWith("[texture]\n[button] Tutorial\n[button] Level 1\n[button] Level 2\n[button] Level 3\n", Play.fScreen());
		string[] vButtons = { "Tutorial", "Level 1", "Level 2", "Level 3" };
		for (int i = 0; i < 4; i++) {
			fLevel(vButtons[i]);
			Assert.Equal(i == 0, Engine.vScene.Any(go => go.GetComponent<Tutorial>() != null));
			// Button i loads scene i + 1, so the Tutorial gives Math.Max(1, 2) + 3 = 5 planets and
			// Level 3 gives Math.Max(4, 2) + 3 = 7.
			Assert.Equal(Math.Max(i + 1, 2) + 3, GameObject.FindGameObjectsWithTag("Planet").Length);
		}
	}

	[Fact]
	public void TutorialHelpIsGoneOnceOkIsPressed() {
		Assert.Contains("How to play:", fLevel("Tutorial"));
		Assert.DoesNotContain("How to play:", Play.fCommand("button OK"));
		Assert.DoesNotContain("How to play:", Play.fCommand("wait 1"));
	}

	[Fact]
	public void OwnedPlanetBuildsAndEarnsWhileNeutralShowsGrey() {
		fLevel("Level 1");
		fPlanet(0).vBuildings = 2;
		// Time.deltaTime is fixed at 0.02 in the stub, so 1000 frames are 20 seconds of game time.
		string s = Play.fCommand("wait 1000");
		Assert.Contains("Planet 0: owner 0, shows 10, ships 10/0/0, light 0,0.5,1,1 range 10\n", s);
		Assert.Contains("Planet 3: owner -1, shows 0, ships 0/0/0, light 0.5,0.5,0.5,0.2 range 10\n", s);
		Assert.Contains("Planet 0: owner 0, shows 11, ships 11/0/0", Play.fCommand("wait 2"));
		// The player starts with 1000, and the planet with two buildings has earned 20 more by
		// this point.
		Assert.Equal(1020, fHandler().vMoney[0]);
		Assert.Equal(new[] { 0, 0, 0 }, fPlanet(3).vUnits);
	}

	[Fact]
	public void FullPlanetNeitherBuildsNorEarns() {
		fLevel("Level 1");
		// 20 is the vMaxUnits that fScene gives each planet.
		fPlanet(0).vUnits[0] = 20;
		fPlanet(0).vBuildings = 1;
		Assert.Contains("Planet 0: owner 0, shows 20, ships 20/0/0", Play.fCommand("wait 1002"));
		Assert.Equal(1000, fHandler().vMoney[0]);
	}

	[Fact]
	public void ClickSelectsOwnPlanetThenSendsHalfToAnother() {
		fLevel("Level 1");
		// A selected planet is shown by its light range rising from 10 to 11 and by the word
		// selected.
		Assert.Contains("Planet 0: owner 0, shows 10, ships 10/0/0, light 0,0.5,1,1 range 11 selected\n", Play.fCommand("click Planet 0"));
		string s = Play.fCommand("click Planet 3");
		Assert.Contains("Planet 0: owner 0, shows 5, ships 5/0/0", s);
		Assert.Contains("ships in flight: 5\n", s);
		// The tuple checks the colour and the target together for every ship in flight.
		Assert.All(fUnits(), u => Assert.Equal((0, "Planet 3"), (u.vColor, u.vTarget.name)));
		// Captured while still selected, it sends none of its new owner's ships.
		fPlanet(0).vUnits = new[] { 0, 0, 4 };
		Play.fCommand("wait 1");
		Assert.Contains("Planet 0: owner 2, shows 4, ships 0/0/4", Play.fCommand("click Planet 4"));
	}

	[Fact]
	public void EnemyNeutralOrEmptyPlanetIsNotSelected() {
		fLevel("Level 1");
		Play.fCommand("click Planet 1");
		Play.fCommand("click Planet 3");
		// The ship count is set to zero only after the two clicks on enemy and neutral planets
		// have failed to select anything.
		fPlanet(0).vUnits[0] = 0;
		Assert.DoesNotContain("range 11", Play.fCommand("click Planet 0"));
		Assert.Null(fHandler().vSelected);
	}

	[Fact]
	public void ShipsLandAndFightAndTakeANeutralPlanet() {
		fLevel("Level 1");
		Play.fCommand("click Planet 0");
		Play.fCommand("click Planet 1");
		Play.fCommand("click Planet 4");
		// 300 frames are 6 seconds of game time; the asserts need every ship sent to have landed
		// by then.
		string s = Play.fCommand("wait 300");
		Assert.Contains("Planet 1: owner 1, shows 5, ships 0/5/0", s);
		Assert.Contains("Planet 4: owner 0, shows 2, ships 2/0/0", s);
		Assert.DoesNotContain("ships in flight", s);
	}

	[Fact]
	public void MixedPlanetKeepsItsOwnerUntilOneSideIsLeft() {
		fLevel("Level 1");
		Planet p = fPlanet(4);
		p.vOwner = 1;
		p.vUnits = new[] { 0, 3, 2 };
		fPlanet(0).vUnits[0] = 4;
		Play.fCommand("click Planet 0");
		Play.fCommand("click Planet 4");
		// With 4 ships, clicking Planet 0 and then Planet 4 sends 2 ships. The planet then has
		// ships of both enemy colours (0/1/2), yet its owner stays 1 until only one side is left.
		Assert.Contains("Planet 4: owner 1, shows 1, ships 0/1/2", Play.fCommand("wait 300"));
		Play.fCommand("click Planet 4");
		Assert.Contains("Planet 4: owner 2, shows 2, ships 0/0/2", Play.fCommand("wait 300"));
	}

	[Fact]
	public void RightClickOrBackgroundDeselects() {
		fLevel("Level 1");
		Play.fCommand("click Planet 0");
		Assert.Contains("Planet 0: owner 0, shows 10, ships 10/0/0, light 0,0.5,1,1 range 10\n", Play.fCommand("rclick"));
		Assert.Contains("range 11 selected", Play.fCommand("click Planet 0"));
		Assert.Contains("Planet 0: owner 0, shows 10, ships 10/0/0, light 0,0.5,1,1 range 10\n", Play.fCommand("click Background"));
		Assert.Null(fHandler().vSelected);
	}

	[Fact]
	public void PanelBuysAFactoryOnlyWithAThousand() {
		fLevel("Level 1");
		// After the player's own planet is clicked, the panel lists its factories, production and
		// income and the player's 1000 money.
		Assert.Contains("\nPlanet 0\nFactories: 0\nProduction speed: 1000\nIncome: 0\nPlayer Money: 1000 $\n[button] Buy factory  1000$\n", Play.fCommand("click Planet 0"));
		string vBought = "Factories: 1\nProduction speed: 975\nIncome: 10\nPlayer Money: 0 $\n";
		Assert.Contains(vBought, Play.fCommand("button Buy"));
		// The second Buy, made with 0 money, leaves the panel's text unchanged.
		Assert.Contains(vBought, Play.fCommand("button Buy"));
	}

	[Fact]
	public void OpponentsSendHalfToTheFirstPlanetNotTheirs() {
		fLevel("Level 1");
		// The opponents send ships on the 1100th frame, after 22 seconds of game time, so one
		// frame earlier their planets still hold 11.
		Assert.Contains("Planet 1: owner 1, shows 11, ships 0/11/0", Play.fCommand("wait 1099"));
		string s = Play.fCommand("wait 1");
		// Each start planet goes from 11 to 6, so 5 ships leave each, and 10 are in flight.
		Assert.Contains("Planet 1: owner 1, shows 6, ships 0/6/0", s);
		Assert.Contains("Planet 2: owner 2, shows 6, ships 0/0/6", s);
		Assert.Contains("ships in flight: 10\n", s);
		Assert.All(fUnits(), u => Assert.Equal("Planet 0", u.vTarget.name));
	}

	[Fact]
	public void WinWhenNoEnemyHoldsAPlanetThenMainMenu() {
		fLevel("Level 1");
		// Emptying both opponents' start planets leaves no enemy holding a planet.
		fPlanet(1).vUnits[1] = 0;
		fPlanet(2).vUnits[2] = 0;
		Assert.Contains("You win!", Play.fCommand("wait 2"));
		Assert.StartsWith("[texture]", Play.fCommand("button Main Menu"));
	}

	[Fact]
	public void LoseWhenThePlayerHoldsNoPlanet() {
		fLevel("Level 1");
		fPlanet(0).vUnits[0] = 0;
		Assert.Contains("Sorry, you lose!", Play.fCommand("wait 2"));
	}

	[Fact]
	public void LeftClickPlaysAndMPausesThenResumes() {
		fLevel("Level 1");
		// The sound line is always the last line fScreen writes, so EndsWith reads only the count
		// and the pause.
		Assert.EndsWith("sound played 1\n", Play.fCommand("click Planet 3"));
		Assert.EndsWith("sound played 1, paused\n", Play.fCommand("key m"));
		Assert.EndsWith("sound played 1\n", Play.fCommand("key m"));
	}
}

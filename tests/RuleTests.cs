// The rules, branches and error paths that the jobs rest on.
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests : Play {
	[Fact]
	public void EachSettingWrapsRound () {
		// Camera mode is clicked twice before the check, so two steps from its starting value land
		// on Fixed, and a third click then moves it on again.
		Load("startMenu");
		Click("Settings");
		Click("Camera mode:");
		Click("Camera mode:");
		Assert.Equal(WorldGenerator.CAMERA_MODE_FIXED, WorldGenerator.CAMERA_MODE);
		Click("Camera mode:");
		// Each of these four buttons is clicked twice, so each setting advances two steps from
		// where it started.
		foreach (string b in new[] { "Game speed:", "Difficulty:", "Gravity:", "Cells:" }) {
			Click(b);
			Click(b);
		}
		// Skip(Count - 5) keeps only the last five drawn labels, and they are compared in draw
		// order.
		Assert.Equal(new[] { "label Dynamic", "label Normal", "label Normal", "label High", "label Fixed" }, GUI.drawn.Skip(GUI.drawn.Count - 5));
	}

	[Fact]
	public void SettingsTakeEffectInTheNextGame () {
		// The settings are static fields, so they are set before Load for the new scene to read
		// them.
		WorldGenerator.CAMERA_MODE = WorldGenerator.CAMERA_MODE_TOP;
		WorldGenerator.GAME_SPEED = WorldGenerator.GAME_SPEED_SLOW;
		WorldGenerator.GAME_DIFFICULTY = WorldGenerator.GAME_DIFFICULTY_HIGH;
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		WorldGenerator.CELL_MODE = WorldGenerator.CELL_MODE_DYNAMIC;
		Load("game");
		SmoothFollow segui = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
		// A tuple compares all three camera fields in one assertion.
		Assert.Equal((0f, 5f, 20f), (segui.rotationDamping, segui.distance, segui.height));
		Assert.Equal(0.7f, Time.timeScale);
		WorldGenerator mondo = GameObject.Find("WorldGenerator").GetComponent<WorldGenerator>();
		Assert.Equal((5f, 10f, 5f, 10f), (mondo.frequenzaPiazzamentoNemici, mondo.frequenzaPiazzamentoNemiciDiversi, mondo.frequenzaPiazzamentoBonus, mondo.frequenzaPiazzamentoBonusDisinfetta));
		// Under normal gravity the ball starts with no vertical velocity, while under high gravity
		// below it is already falling.
		Assert.Equal(0, Ball.rigidbody.velocity.y);
		// Dynamic cell mode yields nine galleggia components, and fixed mode yields none.
		Assert.Equal(9, All<galleggia>().Length);

		WorldGenerator.CAMERA_MODE = WorldGenerator.CAMERA_MODE_FIXED;
		WorldGenerator.GAME_SPEED = WorldGenerator.GAME_SPEED_NORMAL;
		WorldGenerator.GAME_DIFFICULTY = WorldGenerator.GAME_DIFFICULTY_NORMAL;
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_HIGH;
		WorldGenerator.CELL_MODE = WorldGenerator.CELL_MODE_FIXED;
		Load("game");
		segui = GameObject.Find("Main Camera").GetComponent<SmoothFollow>();
		Assert.Equal((0f, 10f, 10f), (segui.rotationDamping, segui.distance, segui.height));
		Assert.Equal(1, Time.timeScale);
		mondo = GameObject.Find("WorldGenerator").GetComponent<WorldGenerator>();
		Assert.Equal((10f, 20f, 10f, 15f), (mondo.frequenzaPiazzamentoNemici, mondo.frequenzaPiazzamentoNemiciDiversi, mondo.frequenzaPiazzamentoBonus, mondo.frequenzaPiazzamentoBonusDisinfetta));
		Assert.True(Ball.rigidbody.velocity.y < 0);
		Assert.Empty(All<galleggia>());

		// Only the camera mode changes here, and the other static settings keep the values from
		// the previous load.
		WorldGenerator.CAMERA_MODE = WorldGenerator.CAMERA_MODE_DYNAMIC;
		Load("game");
		Assert.Equal(1, GameObject.Find("Main Camera").GetComponent<SmoothFollow>().rotationDamping);
	}

	[Fact]
	public void ContinueWithNothingSavedStartsAtLevelOne () {
		// LEVEL starts at 5, so a value of 1 afterwards shows that Continue reset it.
		WorldGenerator.LEVEL = 5;
		Load("startMenu");
		Click("Continue");
		Frames(1);
		Assert.Equal(1, WorldGenerator.LEVEL);
	}

	[Fact]
	public void AMagnetExactlyAtTheBallPullsNothing () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		// Placed exactly on the ball, the calamita must leave the velocity at zero and be
		// destroyed; Unity's == null is true for destroyed objects.
		GameObject calamita = Spawn("calamita_test", Ball.transform.position);
		Frames(1);
		Assert.Equal(Vector3.zero, Ball.rigidbody.velocity);
		Assert.True(calamita == null);
	}

	[Fact]
	public void TurboIsWeakerUnderNormalGravity () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		Press(730, 74);
		Frames(3);
		// After three frames the vertical velocity must be exactly 20.
		Assert.Equal(20, Ball.rigidbody.velocity.y);
	}

	[Fact]
	public void ACellIsCountedOnceLitAndOnceDarkened () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		piattaformaController cella = Cell(0, 0);
		// The count is recorded first, so every later check is relative to it.
		int accese = gameLogicController.piattaformeAccese;
		cella.spegnila();
		// Calling spegnila at this point must leave the count unchanged.
		Assert.Equal(accese, gameLogicController.piattaformeAccese);
		cella.accendila();
		Ball.transform.position = new Vector3(0, 40, 0);
		// The count only rises after a frame has passed with the ball moved away.
		Frames(1);
		Assert.Equal(accese + 1, gameLogicController.piattaformeAccese);
		// The first child's renderer shows whether the cell is on.
		Assert.True(cella.transform.GetChild(0).gameObject.renderer.enabled);
		Ball.transform.position = new Vector3(8, 40, 8);
		cella.spegnila();
		// A second spegnila in the same frame must not take the count below the baseline.
		cella.spegnila();
		Frames(1);
		Assert.Equal(accese, gameLogicController.piattaformeAccese);
		Assert.False(cella.transform.GetChild(0).gameObject.renderer.enabled);
	}

	[Fact]
	public void TouchingTheFloorIsGameOver () {
		WorldGenerator.GRAVITY_MODE = WorldGenerator.GRAVITY_MODE_NORMAL;
		Load("game");
		Quiet();
		// At this height, two frames are enough to end the game.
		Ball.transform.position = new Vector3(0, -4.5f, 0);
		Frames(2);
		Assert.True(gameLogicController.gameOver);
		Assert.Contains("label Game Over!", GUI.drawn);
	}

	[Fact]
	public void LevelOneHundredEndsInTheFinalScene () {
		WorldGenerator.LEVEL = 100;
		Load("game");
		Quiet();
		// Calling accendila on every cell completes the level.
		foreach (piattaformaController c in All<piattaformaController>())
			c.accendila();
		Frames(2);
		Assert.Contains("label Level OK!", GUI.drawn);
		Press(730, 74);
		Frames(3);
		Assert.Contains("label CONGRATULATIONS!", GUI.drawn);
		// LEVEL stays at 100 after the final scene and does not advance further.
		Assert.Equal(100, WorldGenerator.LEVEL);
	}

	[Fact]
	public void MapCameraStopsAtSixtyOnWideLevels () {
		WorldGenerator.LEVEL = 15;
		Load("game");
		// At level 15 the map camera's height is held at 60.
		Assert.Equal(60, GameObject.Find("cameraMappa").GetComponent<SmoothFollow>().height);
	}

	[Fact]
	public void PowerUpsSpawnFromLevelTwenty () {
		WorldGenerator.LEVEL = 19;
		Load("game");
		// At level 19 no bonusDisinfettaController exists, and at level 20 exactly one does.
		Assert.Empty(All<bonusDisinfettaController>());
		WorldGenerator.LEVEL = 20;
		Load("game");
		Assert.Single(All<bonusDisinfettaController>());
	}
}

/*
 * Plays the three mini-games through host commands and checks the text, sprite names, animator
 * state, physics values and saved bests each one leaves. Levels 3, 4 and 5 are entered directly.
 * Most tests dismiss the instructions with ok and wait 2.1 seconds before input counts. Send
 * commands deliver collision and trigger messages to named objects.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The three games: treadmill, jump rope and balance.</summary>
public class JuegosTests : Juego {

	[Fact]
	public void TreadmillCountsAlternatingTapsUntilTheClockRunsOut() {
		Nivel(3, "click ok", "click boton_der");
		Assert.Equal("0 m", Texto("distance"));
		// The tap before the wait left 0 m. Four alternating taps after it give 40 m, which is 10
		// m for each counted tap.
		Jugar("wait 2.1", "click boton_der", "click boton_izq", "click boton_der", "click boton_izq");
		Assert.Equal("40 m", Texto("distance"));
		Assert.Equal("0:29", Texto("time"));
		Assert.Equal("santa1_4", Sprite("santa"));
		Assert.True(O("sudor").GetComponent<GAF.Core.GAFMovieClip>().reproduciendo);
		Jugar("wait 30");
		Assert.Equal("0:00", Texto("time"));
		Assert.Equal("40 m", Texto("score"));
		Assert.Equal(40, PlayerPrefs.GetInt("best_score_cinta", 0));
	}

	[Fact]
	public void TreadmillIgnoresTapsOutOfTurnAndEscapeGoesBack() {
		// Only one of these three taps counts, giving 10 m. Escape then returns to level 2 and
		// puts distance_cinta back to 0.
		Nivel(3, "click ok", "wait 2.1", "click boton_izq", "click boton_der", "click boton_der");
		Assert.Equal("10 m", Texto("distance"));
		Jugar("key Escape");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(0, GlobalVar.distance_cinta);
	}

	[Fact]
	public void TreadmillRunsThroughTheFourFramesOfSkinThree() {
		Nivel(2);
		// The score is set after level 2 starts and before the game is chosen, so the treadmill
		// reads it when it opens. 1501 selects skin 3, and the four taps step through its frames 1
		// to 4.
		GlobalVar.best_score_general = 1501;
		Jugar("click cinta", "click ok", "wait 2.1");
		List<string> frames = new List<string>();
		foreach (string boton in new[] { "der", "izq", "der", "izq" }) {
			Jugar("click boton_" + boton);
			frames.Add(Sprite("santa"));
		}
		Assert.Equal(new[] { "santa3_1", "santa3_2", "santa3_3", "santa3_4" }, frames);
	}

	[Fact]
	public void JumpRopeJumpsOnAFreeTapFromTheGroundAndCountsSkips() {
		Nivel(4, "click ok", "wait 2.1");
		Assert.Equal("playing", O("comba").GetComponent<tk2dSpriteAnimator>().estado);
		// Two taps at the same point give one jump sound because the second tap comes while Santa
		// is in the air. A jump works again only after the ground collision is sent.
		Jugar("tap 3 0", "tap 3 0", "tap 4 7");
		Assert.Equal(1, Veces("[audio] salto"));
		Assert.True(O("santa1").GetComponent<GAF.Core.GAFMovieClip>().reproduciendo);
		Jugar("send santa1 OnCollisionEnter suelo", "tap 3 0");
		Assert.Equal(2, Veces("[audio] salto"));
		Jugar("send comba OnTriggerEnter sup", "send comba OnTriggerEnter inf");
		Assert.Equal("1", Texto("contador"));
		Jugar("wait 31");
		Assert.Equal("stopped", O("comba").GetComponent<tk2dSpriteAnimator>().estado);
		Assert.Equal("1 skips", Texto("score"));
		Assert.Equal(1, PlayerPrefs.GetInt("best_score_comba", 0));
	}

	[Fact]
	public void RopeSpeedsUpInTiersAndAHitOnTheWayDownCostsTheSkip() {
		Nivel(4, "click ok", "wait 2.1");
		tk2dSpriteAnimator cuerda = O("comba").GetComponent<tk2dSpriteAnimator>();
		List<string> clips = new List<string>();
		for (int vuelta = 1; vuelta <= 26; vuelta++) {
			Jugar("send comba OnTriggerEnter sup");
			clips.Add(cuerda.clip);
		}
		// Samples after each sup trigger: the clip is unset through the fifth pass, becomes 1 on
		// the sixth, 2 on the eleventh, 3 on the sixteenth and 4 on the twenty-sixth.
		Assert.Equal(new[] { "", "1", "1", "2", "2", "3", "3", "3", "4" }, new[] { clips[4], clips[5], clips[9], clips[10], clips[14], clips[15], clips[19], clips[24], clips[25] });
		// A santa1 hit followed at once by inf pauses the rope and gives no skip. The same hit,
		// then a 2.1-second wait, then inf resumes the rope and counts one skip. Only one hit
		// sound is logged for both hits.
		Jugar("send comba OnTriggerEnter santa1", "send comba OnTriggerEnter inf");
		Assert.Equal("paused", cuerda.estado);
		Assert.Equal(0, GlobalVar.saltos_comba);
		Jugar("send comba OnTriggerEnter santa1", "wait 2.1", "send comba OnTriggerEnter inf");
		Assert.Equal("playing", cuerda.estado);
		Assert.Equal(1, GlobalVar.saltos_comba);
		Assert.Equal(1, Veces("[audio] golpe"));
	}

	[Fact]
	public void BalanceTiltPushesSantaUntilTheOuchTriggerEndsIt() {
		Nivel(5, "click ok");
		Rigidbody santa = O("santa1").GetComponent<Rigidbody>();
		Assert.False(santa.useGravity);
		// Gravity stays off during the countdown and turns on once play starts. The balance score
		// is shown as 2 sec. while the saved best is between 1.5 and 1.7, so the score text is
		// rounded.
		Jugar("wait 2.1", "tilt 0.5", "wait 1.5");
		Assert.True(santa.useGravity);
		Assert.True(santa.velocity.x > 0);
		Assert.Equal("0:01", Texto("time"));
		Jugar("send suelo OnTriggerEnter santa1", "wait 0.02");
		Assert.Equal(1, Veces("[audio] ouch"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, santa.constraints);
		Assert.Equal("2 sec.", Texto("score"));
		Assert.InRange(PlayerPrefs.GetFloat("best_score_equilibrio", 0), 1.5f, 1.7f);
	}

	[Fact]
	public void BalanceForceAndGravityStepUpAndTheArrowsShowTheLean() {
		Nivel(5, "click ok", "wait 2.1", "tilt 0.5");
		Rigidbody santa = O("santa1").GetComponent<Rigidbody>();
		Assert.Equal(7.5f, santa.velocity.x, 3);
		Assert.Equal(-40f, Physics.gravity.y);
		Jugar("wait 5");
		Assert.NotNull(O("flecha_izq"));
		Assert.Null(O("flecha_der"));
		Jugar("tilt -0.5");
		Assert.Equal(-1.5f, santa.velocity.x, 3);
		Assert.Equal(-50f, Physics.gravity.y);
		Jugar("tilt -1", "tilt -1");
		Assert.Equal(-19.5f, santa.velocity.x, 3);
		Jugar("wait 2.5");
		Assert.NotNull(O("flecha_der"));
		Assert.Null(O("flecha_izq"));
	}
}

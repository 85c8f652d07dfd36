/*
 * Walks the title, selection, stats, pause and game-over screens through host commands, checking
 * loaded levels, sprite names, text and saved prefs. Several tests enter a level first and then
 * write PlayerPrefs or GlobalVar before the command that opens the next screen. The screen reads
 * those values when it starts.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The title, selection, stats, pause and game-over screens.</summary>
public class PantallasTests : Juego {

	[Fact]
	public void TitleTogglesSoundAsksBeforeQuittingAndKeepsTheMusic() {
		Nivel(1, "click sound");
		Assert.False(GlobalVar.sound);
		Assert.Equal("sound_off", Sprite("sound"));
		// The second Escape, pressed while the exit prompt is open, shows no new prompt. Answering
		// no and pressing Escape prompts again. That gives two prompts, and only the final yes
		// quits.
		Jugar("key Escape", "key Escape", "answer no", "key Escape", "answer yes");
		Assert.Equal(2, Veces("[dialog] Exit: Do you really want to exit? [Yes/No]"));
		Assert.Equal(1, Veces("[quit]"));
		GameObject musica = O("Musica");
		Jugar("click tap");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Same(musica, O("Musica"));
	}

	[Fact]
	public void SelectionOpensAndClosesTheSecondPanelThenGoesBack() {
		Nivel(2, "click coming", "click ok");
		Assert.Null(O("ui2"));
		Jugar("click coming", "key Escape");
		Assert.Null(O("ui2"));
		Assert.Equal(2, Application.loadedLevel);
		Jugar("key Escape");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData("cinta", 3)]
	[InlineData("comba", 4)]
	[InlineData("equi", 5)]
	[InlineData("stats", 6)]
	public void SelectionButtonsOpenTheirScreens(string boton, int nivel) {
		Nivel(2, "click " + boton);
		Assert.Equal(nivel, Application.loadedLevel);
	}

	[Fact]
	public void StatsShowTheSavedBestsAndGoBackOnEscape() {
		Nivel(2);
		PlayerPrefs.SetInt("general_score", 400);
		PlayerPrefs.SetInt("best_score_comba", 25);
		PlayerPrefs.SetInt("best_score_cinta", 900);
		PlayerPrefs.SetFloat("best_score_equilibrio", 12.4f);
		Jugar("click stats");
		// The balance best of 12.4 seconds is shown as 12 sec.
		Assert.Equal(new[] { "400 Kcal", "25 skips", "900 m", "12 sec." }, new[] { "lost_calories", "skip_text", "run_text", "bal_text" }.Select(Texto));
		Jugar("key Escape");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Theory]
	[InlineData(0, "santa1", 0)]
	[InlineData(500, "santa2", 1)]
	[InlineData(1000, "santa2", 2)]
	[InlineData(1300, "santa2", 3)]
	[InlineData(1501, "santa3", 4)]
	public void StatsSkinAndHeartsFollowTheOverallScore(int general, string santa, int corazones) {
		// A score of 0 gives santa1 and no hearts. 500, 1000 and 1300 give santa2 with one, two
		// and three hearts. 1501 gives santa3 with four.
		Nivel(2);
		PlayerPrefs.SetInt("general_score", general);
		Jugar("click stats");
		Assert.Equal(santa, Sprite("santa_ahora"));
		Assert.Equal(corazones, new[] { "cor1", "cor2", "cor3", "cor4" }.Count(c => Sprite(c) == "corazon_lleno"));
	}

	[Theory]
	[InlineData(19, 1740, 19.6f, "20 sec.", "medallabronce")]
	[InlineData(20, 1750, 20f, "20 sec.", "medallaplata")]
	[InlineData(30, 2250, 30f, "30 sec.", "medallaoro")]
	public void StatsMedalsFollowEachBest(int saltos, int metros, float segundos, string texto, string medalla) {
		// 19 skips, 1740 m and 19.6 s all earn bronze, 20, 1750 and 20 earn silver, and 30, 2250
		// and 30 earn gold. A 19.6-second best still reads 20 sec.
		Nivel(2);
		PlayerPrefs.SetInt("best_score_comba", saltos);
		PlayerPrefs.SetInt("best_score_cinta", metros);
		PlayerPrefs.SetFloat("best_score_equilibrio", segundos);
		Jugar("click stats");
		Assert.Equal(texto, Texto("bal_text"));
		Assert.All(new[] { "skip_med", "run_med", "bal_med" }, m => Assert.Equal(medalla, Sprite(m)));
	}

	[Fact]
	public void PauseStopsTimeResumesRestartsAndLeavesToTheTitle() {
		Nivel(1, "click tap", "click cinta", "click ok", "wait 2.1", "click pause", "wait 2");
		// The clock stops while paused: two paused seconds leave 0:29, and one second after
		// resuming it reads 0:28.
		Assert.Equal("0:29", Texto("time"));
		Jugar("click sound");
		Assert.Equal("soundoff", Sprite("sound"));
		Jugar("click resume", "wait 1");
		Assert.Null(O("UI_PAUSE"));
		Assert.Equal("0:28", Texto("time"));
		Jugar("click boton_der", "click pause", "click restar");
		Assert.Equal("0 m", Texto("distance"));
		Assert.NotNull(O("instrucciones"));
		GameObject musica = O("Musica");
		Jugar("click ok", "wait 2.1", "click pause", "click mainmenu");
		Assert.Equal(1, Application.loadedLevel);
		// Leaving through the pause menu ends with exactly one music object, but a different one
		// from the object seen in the game.
		Assert.Equal(1, Motor.Objetos().Count(g => g.name == "Musica"));
		Assert.NotSame(musica, O("Musica"));
	}

	[Fact]
	public void GameOverAsksForARatingOnTheFirstPressOnly() {
		Nivel(3, "click ok", "wait 32.1", "click again");
		Assert.NotNull(O("DialogRate"));
		Assert.NotNull(O("UI_GAMEOVER"));
		// The first again press brings up the rate dialog over game over. Declining stores Votar
		// as 1 and opens no link. The next again press restarts the run at 0 m.
		Jugar("tap 1.25 -1");
		Assert.Null(O("DialogRate"));
		Assert.Equal(1, PlayerPrefs.GetInt("Votar", 0));
		Assert.Equal(0, Veces("[url] market://details?id=com.example.game"));
		Jugar("click again");
		Assert.Null(O("UI_GAMEOVER"));
		Assert.Equal("0 m", Texto("distance"));
		Jugar("click ok", "wait 32.1", "click main");
		Assert.Equal(2, Application.loadedLevel);
	}

	/// <summary>
	/// Each medal tier adds its points to general_score and shows them as Kcal: none 0, bronze 25,
	/// silver 50, gold 100. A 2.9-second balance reads 3 sec.
	/// </summary>
	[Theory]
	[InlineData(4, 0f, "0 skips", "", "0 Kcal", 0)]
	[InlineData(4, 1f, "1 skips", "medallabronce", "25 Kcal", 25)]
	[InlineData(4, 20f, "20 skips", "medallaplata", "50 Kcal", 50)]
	[InlineData(4, 30f, "30 skips", "medallaoro", "100 Kcal", 100)]
	[InlineData(3, 0f, "0 m", "", "0 Kcal", 0)]
	[InlineData(3, 1740f, "1740 m", "medallabronce", "25 Kcal", 25)]
	[InlineData(3, 1750f, "1750 m", "medallaplata", "50 Kcal", 50)]
	[InlineData(3, 2250f, "2250 m", "medallaoro", "100 Kcal", 100)]
	[InlineData(5, 2.9f, "3 sec.", "", "0 Kcal", 0)]
	[InlineData(5, 19.6f, "20 sec.", "medallabronce", "25 Kcal", 25)]
	[InlineData(5, 20f, "20 sec.", "medallaplata", "50 Kcal", 50)]
	[InlineData(5, 30f, "30 sec.", "medallaoro", "100 Kcal", 100)]
	public void GameOverScoresEachGameByTier(int nivel, float resultado, string score, string medalla, string calor, int puntos) {
		Nivel(nivel);
		PlayerPrefs.SetInt("general_score", 100);
		// One int carries both skips and metres, and the balance time takes the float. Setting
		// gameover with isPlaying lets the level's game-over step run within 0.04 seconds. The
		// expected points are added to the preset 100.
		GlobalVar.saltos_comba = GlobalVar.distance_cinta = (int)resultado;
		GlobalVar.tiempo_equilibrio = resultado;
		GlobalVar.isPlaying = GlobalVar.gameover = true;
		Jugar("wait 0.04");
		Assert.Equal(new[] { score, calor, medalla }, new[] { Texto("score"), Texto("calor"), Sprite("medalla") });
		Assert.Equal(100 + puntos, PlayerPrefs.GetInt("general_score", 0));
	}
}

/*
 * Drives the example host through the start-up notice at level 0 and the rate dialog, reading
 * results from on-screen text, the loaded level, saved prefs and the host's log of outside calls.
 * Juego's constructor resets static state and portrait orientation before each test.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>The new-version notice and the rate dialog.</summary>
public class DialogosTests : Juego {

	[Fact]
	public void NoticeShowsItsCloseButtonAfterTwoSeconds() {
		// Tapping the close spot at 1.9 seconds does nothing. After 0.2 seconds more, past the
		// two-second mark, the same tap loads level 1, clears PrimeraVez and opens no store link.
		Nivel(0, "wait 1.9", "tap 2.2 2.2");
		Assert.Equal("Ooops", Texto("TxtTituloAviso"));
		Assert.False(O("Loading").GetComponent<Renderer>().enabled);
		Assert.Equal(0, Application.loadedLevel);
		Jugar("wait 0.2", "tap 2.2 2.2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("PrimeraVez", 1));
		Assert.Equal(0, Veces("[url] market://details?id=com.example.game"));
	}

	[Theory]
	[InlineData("es-ES", "Hay una nueva version")]
	[InlineData("ja-JP", "There is a new version")]
	public void NoticeIsInTheSystemLanguage(string cultura, string comienzo) {
		// The UI culture is process-wide, so the finally block restores it even when an assert
		// fails, and later tests keep their language.
		CultureInfo antes = CultureInfo.CurrentUICulture;
		CultureInfo.CurrentUICulture = new CultureInfo(cultura);
		try {
			Nivel(0);
			Assert.StartsWith(comienzo, Texto("TxtCuerpoAviso"));
		} finally {
			CultureInfo.CurrentUICulture = antes;
		}
	}

	[Fact]
	public void NoticeOkInLandscapeOpensTheNewVersion() {
		Jugar("orientation LandscapeLeft");
		Nivel(0, "tap 0 -2.2");
		Assert.Equal(67, O("TxtCuerpoAviso").GetComponent<TextMesh>().fontSize);
		Assert.Equal(0, Application.loadedLevel);
		Jugar("tap 0 -3.5");
		Assert.Equal(1, Veces("[url] market://details?id=com.example.game"));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void RateDialogInLandscapeOpensTheMarketAndIsRemembered() {
		Jugar("orientation LandscapeLeft");
		Nivel(3, "click ok", "wait 32.1", "click main", "tap -1.25 -1");
		Assert.Equal(84, O("TxtTitulo").GetComponent<TextMesh>().fontSize);
		Assert.NotNull(O("DialogRate"));
		Jugar("tap -2.5 -2");
		Assert.Null(O("DialogRate"));
		Assert.Equal(1, Veces("[url] market://details?id=com.example.game"));
		PlayerPrefs.SetInt("votar", 0);
		Jugar("click main");
		Assert.Null(O("DialogRate"));
		Assert.Equal(3, Application.loadedLevel);
	}
}

/*
 * Each test starts a fresh game through the Partida constructor, which resets Bicho's statics and
 * deletes the saved record. A first tap starts play, and the test then waits or flies before
 * checking object positions, GUI texts, the prefs file and counted printed lines.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : Partida {

	/// <summary>
	/// At 9 points ScoreNoMedal should rise to y 0 while ScoreMedal stays at -10; at 10 the two
	/// swap.
	/// </summary>
	[Theory]
	[InlineData(9, "ScoreNoMedal", "ScoreMedal")]
	[InlineData(10, "ScoreMedal", "ScoreNoMedal")]
	public void MedalFromTen(int puntos, string sube, string queda){
		Tap();
		Bicho.score = puntos;
		Motor.Espera(2.5f);
		Assert.Equal(0, Objeto(sube).transform.position.y);
		Assert.Equal(-10, Objeto(queda).transform.position.y);
	}

	[Fact]
	public void WorseRunKeepsBest(){
		PlayerPrefs.SetInt("record", 5);
		PlayerPrefs.Save();
		// Restarting with false keeps PlayerPrefs.txt, so the saved record of 5 is loaded.
		Arranca(false);
		Tap();
		Motor.Espera(3.5f);
		Assert.Equal(5, Bicho.record);
		Assert.Equal("5", Texto("Record"));
		Assert.Equal("0", Texto("ScoreFinal"));
		Assert.Equal("record=5", File.ReadAllText("PlayerPrefs.txt").Trim());
		Assert.Equal(0, Veces("leaderboard LEADERBOARD_ID_PLACEHOLDER score 0"));
	}

	[Fact]
	public void NoSecondDeath(){
		Tap();
		// Vuela taps whenever the bird is below gap height plus 3, and stops once Bicho.speed
		// reaches 0.
		Vuela(6, h => h + 3);
		Motor.Espera(4);
		Assert.Equal(1, Veces("sound golpe"));
		Assert.Equal(1, Veces("vibrate"));
		Assert.Equal(1, Veces("sound chuu"));
	}
}

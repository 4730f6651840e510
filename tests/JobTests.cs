/*
 * Each test drives the scene through Motor's frame loop with Tap, Click and Motor's Espera, Cuadro
 * and Escape, then checks positions, alphas, texts or counts of printed lines. Times assume
 * Motor.cuadro equals Motor.paso, 0.02 s, as Motor.Arranca sets it, so Espera(1) runs 50 frames
 * and 50 physics steps. Expected numbers follow Escena's fields: fuerza 5, gravedad 15,
 * tiempoFrame 0.1, speedTuberias 4 and hueco -15.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One short test for each thing the game does, in the order a player meets them.</summary>
public class JobTests : Partida {

	[Fact]
	public void Launch(){
		Assert.Equal(1, Veces("screen 1280x800 full screen"));
		// PlayerPrefs.Save writes one key=value line per entry, so a fresh launch has already
		// saved a record of 0.
		Assert.Equal("record=0", File.ReadAllText("PlayerPrefs.txt").Trim());
		Assert.Equal(1, Veces("ad: interstitial shown"));
		Assert.Equal(1, Alfa("GetReady"));
		Assert.Equal(1, Alfa("Tap"));
		Assert.Equal(0, Alfa("GameOver"));
		foreach (string oculto in new[] { "ScoreFinal", "Record", "Play", "Rank", "LuzGolpe", "FadeOut" })
			Assert.Null(Objeto(oculto));
		Assert.Contains(Objeto("Fondo").GetComponent<Renderer>().material.mainTexture.name, new[] { "dia", "noche" });
	}

	[Fact]
	public void StartARun(){
		Motor.Espera(1);
		// Before the first tap the bird holds y 0 and the nearest pipe stays at x 18.
		Assert.Equal(0, Pajaro.position.y);
		Assert.Equal(18, Escena.TuberiaDelante(0).position.x);
		Tap();
		Motor.Cuadro();
		Assert.True(Alfa("GetReady") < 1 && Alfa("Tap") < 1);
		Assert.Equal(4, Bicho.speed);
		Assert.True(Escena.TuberiaDelante(0).position.x < 18);
		// 4.7 is the jump's 5 less one 0.02 s step of gravedad 15.
		Assert.Equal(5 - 15 * Motor.paso, Cuerpo.velocity.y, 3);
		Assert.Equal(1, Veces("sound salto"));
	}

	[Fact]
	public void Flight(){
		foreach (string ala in new[] { "ala1", "ala2", "ala3", "ala1" }) {
			// With tiempoFrame 0.1 the wing material advances every 5 frames and wraps back to
			// ala1 after ala3.
			Motor.Espera(0.1f);
			Assert.Equal(ala, Objeto("Bicho").GetComponent<Renderer>().material.name);
		}
		Tap();
		Motor.Espera(0.5f);
		Tap();
		Motor.Cuadro();//el toque se lee en Update y el salto llega en el paso de fisica siguiente
		Assert.Equal(2, Veces("sound salto"));
		Assert.Equal(5 - 15 * Motor.paso, Cuerpo.velocity.y, 3);
		Assert.Equal(30, Pajaro.localRotation.eulerAngles.z, 3);
		Motor.Cuadro();
		// A second frame adds another step of gravity: 5 - 2 * 15 * 0.02 = 4.4.
		Assert.Equal(5 - 2 * 15 * Motor.paso, Cuerpo.velocity.y, 3);
	}

	// Un salto por toque aunque los cuadros no duren lo que el paso de fisica.
	[Theory]
	[InlineData(0.01f)]//uno de cada dos cuadros no tiene paso de fisica
	[InlineData(0.05f)]//cada cuadro tiene dos o tres pasos de fisica
	public void FlightAtOtherFrameRates(float cuadro){
		// Espera(0.04) runs Math.Round(0.04 / cuadro) frames: 4 at 0.01, but only 1 at 0.05, where
		// one Cuadro runs two or three physics steps.
		Motor.cuadro = cuadro;
		for (int i = 0; i < 4; i++) {
			Tap();
			Motor.Espera(0.04f);
		}
		Assert.Equal(4, Veces("sound salto"));
	}

	[Fact]
	public void Pipes(){
		Motor.Espera(0.1f);
		Transform[] tuberias = Object.FindObjectsOfType<Translate>().Select(t => t.transform).OrderBy(t => t.position.x).ToArray();
		// Six pipes stand 6 apart from x 18 after 0.1 s.
		Assert.Equal(new float[] { 18, 24, 30, 36, 42, 48 }, tuberias.Select(t => t.position.x));
		// 15.43331 plus hueco -15 puts the lowest gap at 0.43, and 29.42488 the highest at 14.42.
		Assert.All(tuberias, t => Assert.InRange(t.position.y, 15.43331f, 29.42488f));
		Motor.Espera(20);
		// Pipes go on being instantiated before the first tap, yet the first one has not moved, so
		// pipe motion waits for the tap.
		Assert.Equal(1000, Object.FindObjectsOfType<Translate>().Length);
		Assert.Equal(18, tuberias[0].position.x);
		Tap();
		float x = tuberias[0].position.x;
		Motor.Cuadro();
		// speedTuberias 4 moves a pipe 4 * 0.02 = 0.08 per frame.
		Assert.Equal(x - 4 * Motor.paso, tuberias[0].position.x, 3);
	}

	[Fact]
	public void GroundScroll(){
		ShiftTexture suelo = Objeto("Suelo").GetComponent<ShiftTexture>();
		Material mat = suelo.GetComponent<Renderer>().material;
		foreach ((ScrollDirection direccion, float x, float y) in new[] { (ScrollDirection.LeftToRight, 0.4f, 0f), (ScrollDirection.DownToUp, 0f, 0.4f), (ScrollDirection.LeftToRightAndDownToUp, 0.4f, 0.4f) }) {
			suelo.direction = direccion;
			Vector2 antes = mat.mainTextureOffset;
			Motor.Espera(1);
			// Each axis that a direction covers moves 0.4 over one second of frames.
			Assert.Equal(x, mat.mainTextureOffset.x - antes.x, 3);
			Assert.Equal(y, mat.mainTextureOffset.y - antes.y, 3);
		}
		Tap();
		Motor.Espera(2);
		// Two seconds after a single tap the bird has died, and from then on the ground offset
		// must stay still.
		Vector2 muerto = mat.mainTextureOffset;
		Motor.Espera(1);
		Assert.Equal(muerto, mat.mainTextureOffset);
	}

	[Fact]
	public void Score(){
		Tap();
		Vuela(5, h => h);
		Assert.Equal(1, Bicho.score);
		Assert.Equal(1, Veces("sound tuberia"));
		Assert.Equal("1", Texto("Score"));
	}

	[Theory]
	[InlineData("arriba")]//contra la tuberia de arriba: cae un segundo antes de quedar tumbado
	[InlineData("abajo")]//rozando el suelo contra la de abajo: al tocar el Suelo queda tumbado
	[InlineData("suelo")]
	public void Death(string contra){
		Tap();
		if (contra == "arriba")
			Vuela(6, h => h + 3);
		else if (contra == "abajo") {
			Transform primera = Escena.TuberiaDelante(0);
			primera.position = new Vector3(primera.position.x, 5 - Escena.hueco, primera.position.z);//hueco a 5: rozando el suelo el pajaro no llega a el
			Vuela(6, h => -2);
		}
		else
			Motor.Espera(1.5f);
		Assert.Equal(0, Bicho.score);
		Assert.NotNull(Objeto("LuzGolpe"));
		Assert.Equal(1, Veces("sound golpe"));
		Assert.Equal(1, Veces("vibrate"));
		Assert.Equal(0, Bicho.speed);
		Assert.Equal(0, ShiftTexture.damping);
		string ala = Objeto("Bicho").GetComponent<Renderer>().material.name;
		// TuberiaDelante(-100) gives the leftmost pipe; its x must not change after the crash.
		float x = Escena.TuberiaDelante(-100).position.x;
		if (contra == "arriba") {
			float y = Pajaro.position.y;
			Motor.Espera(0.5f);
			Assert.False(Cuerpo.isKinematic);
			Assert.True(Pajaro.position.y < y);
		}
		Motor.Espera(0.6f);
		Assert.True(Cuerpo.isKinematic);
		Assert.Equal(270, Pajaro.localRotation.eulerAngles.z);
		// The same resting height is expected whichever of the three obstacles was hit.
		Assert.Equal(-2.515606f, Pajaro.position.y);
		Assert.Equal(ala, Objeto("Bicho").GetComponent<Renderer>().material.name);
		Assert.Equal(x, Escena.TuberiaDelante(-100).position.x);
	}

	[Fact]
	public void GameOverScreen(){
		float y = Objeto("GameOver").transform.position.y;
		Tap();
		Motor.Espera(2.5f);
		Assert.True(Alfa("GameOver") > 1);
		Assert.True(Objeto("GameOver").transform.position.y > y);
		Assert.True(Alfa("LuzGolpe") < 0);
		Assert.Null(Objeto("Score"));
		// With score 0 the no-medal panel rises to y 0 while the medal panel stays at the -10 that
		// Escena gives both.
		Assert.Equal(0, Objeto("ScoreNoMedal").transform.position.y);
		Assert.Equal(-10, Objeto("ScoreMedal").transform.position.y);
		Assert.Equal("0", Texto("ScoreFinal"));
		Assert.Equal("0", Texto("Record"));
		Assert.Null(Objeto("Play"));
		Motor.Espera(1);
		Assert.NotNull(Objeto("Play"));
		Assert.NotNull(Objeto("Rank"));
		Assert.Equal(1, Veces("sound chuu"));
	}

	[Fact]
	public void BestScore(){
		Tap();
		Bicho.score = 1;
		Motor.Espera(3);
		Assert.Equal("record=1", File.ReadAllText("PlayerPrefs.txt").Trim());
		Assert.Equal(1, Veces("leaderboard LEADERBOARD_ID_PLACEHOLDER score 1"));
		// After the restart the record must come back from PlayerPrefs.txt; Motor.Arranca clears
		// PlayerPrefs.datos so the file is read again.
		Arranca(false);
		Assert.Equal(1, Bicho.record);
	}

	[Fact]
	public void Replay(){
		Tap();
		Motor.Espera(3.5f);
		Tap();
		Assert.Null(Objeto("ScoreFinal"));
		Assert.Null(Objeto("Record"));
		Click("Play");
		Assert.Equal(2, Veces("sound chuu"));
		Motor.Espera(0.9f);
		Assert.True(Alfa("FadeOut") > 0.9f);
		// The fade takes about a second: no load after 0.9 s, one after 1.1 s, as
		// Application.LoadLevel only queues the level for the end of the frame.
		Assert.Equal(0, Veces("load level 0"));
		Motor.Espera(0.2f);
		Assert.Equal(1, Veces("load level 0"));
		Assert.Equal(1, Alfa("GetReady"));
		Assert.Equal(0, Bicho.score);
		Vector2 suelo = Objeto("Suelo").GetComponent<Renderer>().material.mainTextureOffset;
		Motor.Espera(1);
		Assert.Equal(0, Pajaro.position.y);
		Assert.Equal(18, Escena.TuberiaDelante(0).position.x);
		Assert.True(Objeto("Suelo").GetComponent<Renderer>().material.mainTextureOffset.x > suelo.x);
		Assert.Equal(1, Veces("ad: interstitial shown"));
	}

	[Fact]
	public void Ads(){
		for (int partida = 1; partida <= 5; partida++) {
			Assert.Equal(1, Veces("ad: interstitial shown"));
			Tap();
			Motor.Espera(3.5f);
			Click("Play");
			Motor.Espera(1.1f);
		}
		// Reloads 1 to 4 leave the count at 1 and the fifth brings it to 2.
		Assert.Equal(2, Veces("ad: interstitial shown"));
	}

	[Fact]
	public void Quit(){
		Tap();
		Motor.Espera(0.2f);
		// With Fondo active, Escape quits even in flight.
		Motor.Escape();
		Assert.True(Motor.terminado);
		// Sin Fondo queda Bicho: sale antes del primer tap y en el GameOver, no en vuelo.
		Arranca(true);
		Objeto("Fondo").SetActive(false);
		Motor.Escape();
		Assert.True(Motor.terminado);
		Arranca(true);
		Objeto("Fondo").SetActive(false);
		Tap();
		Motor.Espera(0.2f);
		Motor.Escape();
		Assert.False(Motor.terminado);
		Motor.Espera(3.5f);
		Motor.Escape();
		Assert.True(Motor.terminado);
	}
}

/*
 * Exercises the ramp game end to end by feeding text commands to Host through the Jogo helpers,
 * then checking scene objects, drawn GUI strings and the console text that Jogo captures in saida.
 * Each class covers one area: level intro and aiming, flight and scoring, outcome rules and force
 * limits, level end, HUD buttons, camera moves, sounds, and small scripts such as the trail puff,
 * page callback and cursor. Most tests start with Nivel, so the intro has already finished and
 * each throw uses the next body, Corpo1 to Corpo8.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RampTests : Jogo
{
	[Theory]
	[InlineData(0, 3, "Level 1")]
	[InlineData(1, 4, "Level 2")]
	[InlineData(2, 5, "Level 3")]
	public void LevelStartGlidesToTheMapAndStartReturns(int cena, int precisa, string nivel)
	{
		Host.Start(cena);
		Run("frames 1");
		// The map number is one-based, so scene 0 gives mapa_atual 1.
		Assert.Equal(cena + 1, Globais.mapa_atual);
		Assert.Equal(precisa, Globais.precisa);
		Assert.Equal(4, Cam.modo_camera);
		Assert.True(Get<GUITexture>("Fade").color.a < 0.6f);
		Assert.Contains(GUI.drawn, t => t.Contains(nivel) && t.Contains("You need " + precisa));
		// After 300 frames the glide has ended: mode 1 with the camera within 2 units of pos_mapa.
		Run("frames 300");
		Assert.Equal(1, Cam.modo_camera);
		Assert.True(Vector3.Distance(Cam.transform.position, Cam.pos_mapa) <= 2);
		// Clicking Start clears intro_tempo and begins a second glide, which ends within 2 units
		// of pos_inicial.
		Click(400, 200);
		Assert.Equal(0, Globais.intro_tempo);
		Assert.Equal(3, Cam.modo_camera);
		Run("frames 300");
		Assert.Equal(1, Cam.modo_camera);
		Assert.True(Vector3.Distance(Cam.transform.position, Cam.pos_inicial) <= 2);
	}

	[Fact]
	public void AimShowsArrowAndPreviewThenReleaseThrows()
	{
		Nivel(0);
		RCorpo corpo = Get<RCorpo>("Corpo1");
		// Drags from the screen centre (400, 300) to 100 pixels left and 20 down, and holds for 70
		// frames so the preview has time to lay its trail.
		Puxa(300, 320, 70);
		Assert.Equal(1, corpo.selecionado);
		Assert.Equal(3, GameObject.Find("Grid").transform.position.z);
		Transform seta = GameObject.Find("Seta").transform;
		// The arrow's z scale follows the pull distance to three decimals.
		Assert.Equal(corpo.distancia, seta.localScale.z, 3);
		Assert.True(corpo.distancia > 5);
		Assert.True(GameObject.Find("Simulador").transform.position.x < -17);
		Assert.Equal(5, Todos("Rastro(Clone)").Length);
		Vector3 antes = corpo.transform.position;
		Run("up mouse0", "frames 10");
		// Releasing spends one chance, 8 down to 7, and hands the camera to the flying body.
		Assert.Equal(7, Globais.chances);
		Assert.Equal(1, Globais.corpo_ativo);
		Assert.Equal(2, Cam.modo_camera);
		Assert.Equal(1, corpo.ativo);
		Vector3 voo = corpo.transform.position - antes;
		Vector3 mira = corpo.transform.rotation * Vector3.forward;
		// The cosine between the flight path and the body's forward axis is above 0.999, so the
		// body flies the way it faces.
		Assert.True(Vector3.Dot(voo, mira) / voo.magnitude > 0.999f);
		// The grid sits at z 3 while aiming and goes back to 50 after the throw.
		Assert.Equal(50, GameObject.Find("Grid").transform.position.z);
	}

	[Fact]
	public void ReleaseWithinOneUnitCancels()
	{
		Nivel(0);
		RCorpo corpo = Get<RCorpo>("Corpo1");
		// A pull of only 5 pixels stays inside the cancel zone, so releasing restores the body and
		// keeps all 8 chances.
		Puxa(400, 305);
		Assert.True(Drew("img_cancela"));
		Run("up mouse0", "frames 2");
		Assert.False(Drew("img_cancela"));
		Assert.Equal(8, Globais.chances);
		Assert.Equal(0, corpo.selecionado);
		Assert.Equal(0, corpo.ativo);
		Assert.Equal(corpo.posicao_inicial, corpo.transform.position);
		Assert.Equal(corpo.rotacao_inicial, corpo.transform.rotation);
	}
}

public class FlightTests : Jogo
{
	[Fact]
	public void RampThenPoolScoresADive()
	{
		Nivel(0);
		Lanca();
		// Hitting the ramp first leaves a blood clone at the body, and only then does the pool
		// trigger count as a dive.
		Run("send Corpo1 OnCollisionEnter Ramp");
		GameObject sangue = GameObject.Find("Sangue(Clone)");
		Assert.Equal(GameObject.Find("Corpo1").transform.position, sangue.transform.position);
		Run("send Corpo1 OnTriggerEnter Alvo", "frames 1");
		Assert.Equal(1, Globais.colocados);
		Assert.Equal("palmas01_som", Get<AudioSource>("Som2").clip.name);
		// The stats call is checked in the console output that saida captures.
		Assert.Contains("kongregate.stats.submit(Dives, 1)", saida.ToString());
		// The body is still active at 70 frames and switched off by 80, after which it is marked
		// 5.
		Run("frames 70");
		Assert.Equal(1, Globais.corpo_ativo);
		Run("frames 10");
		Assert.Equal(0, Globais.corpo_ativo);
		Assert.Equal(3, Cam.modo_camera);
		Assert.Equal(5, Get<RCorpo>("Corpo1").ativo);
	}
}

public class OutcomeRuleTests : Jogo
{
	[Fact]
	public void PoolWithoutRampWarnsOutAndSlowSwitchOff()
	{
		Nivel(0);
		Lanca();
		// Reaching the pool without touching the ramp scores nothing and sets the ramp warning
		// timer above 5.9.
		Run("send Corpo1 OnTriggerEnter Alvo", "frames 1");
		Assert.Equal(0, Globais.colocados);
		Assert.True(Globais.passar_rampa > 5.9f);
		Assert.True(Drew("You need to use the ramp!"));
		Assert.Equal("nao01_som", Get<AudioSource>("Som2").clip.name);
		// F1 resets the view before each new throw, and Corpo2 then leaves through the Fora
		// trigger.
		Run("frames 80", "down F1", "frames 1", "up F1");
		Lanca();
		Run("send Corpo2 OnTriggerEnter Fora", "frames 1");
		Assert.Equal(3, Get<RCorpo>("Corpo2").ativo);
		Assert.Equal("ou01_som", Get<AudioSource>("Som").clip.name);
		Run("frames 80", "down F1", "frames 1", "up F1");
		Lanca();
		RCorpo corpo = Get<RCorpo>("Corpo3");
		// Stopping Corpo3 by hand tests the switch-off of a body that no longer moves.
		corpo.rigidbody.velocity = Vector3.zero;
		Run("frames 70");
		Assert.Equal(1, corpo.ativo);
		Run("frames 10");
		Assert.Equal(5, corpo.ativo);
		Assert.Equal(0, Globais.corpo_ativo);
	}

	[Fact]
	public void ForceIsClampedFrom350To20000()
	{
		Nivel(0);
		// A 2-pixel pull is raised to the 350 minimum; the preview speed is 0.7, and the 20000 cap
		// later gives 40, the same ratio of force / 500.
		Puxa(400, 302, 60);
		Assert.Equal(350, Get<RCorpo>("Corpo1").forca_move);
		Assert.Equal(0.7f, GameObject.Find("Simulador").rigidbody.velocity.magnitude, 3);
		Run("up mouse0", "frames 1");
		// A 400-pixel pull to the left caps the distance at 20 and the force at 20000.
		Lanca(0, 300);
		RCorpo corpo = Get<RCorpo>("Corpo1");
		Assert.Equal(20, corpo.distancia);
		Assert.Equal(20000, Globais.forca_move);
		Assert.Equal(40, corpo.rigidbody.velocity.magnitude, 3);
	}
}

public class LevelEndTests : Jogo
{
	// Plays all eight bodies, of which MERGULHOS dive, then presses the result panel's button.
	static void Termina(int cena, int mergulhos, string resultado, int proxima)
	{
		Nivel(cena);
		// Each throw is followed by an F1 reset inside LancaFora, so all eight bodies are used.
		for (int i = 1; i <= 8; i++) LancaFora("Corpo" + i, i <= mergulhos);
		Run("frames 2");
		Assert.True(Drew(resultado));
		Click(400, 200);
		// A failed level reloads its own scene, a win loads the next one, and winning the last
		// level returns to scene 0.
		Assert.Equal(proxima, Application.loadedLevel);
	}

	[Fact]
	public void LastBodyShowsResultAndSendsStatsOnce()
	{
		// Two dives miss level 1's target of 3, but the score and level stats are still sent
		// exactly once, and the reload restores 8 chances.
		Termina(0, 2, "Sorry, they need to dive on the pool...", 0);
		string[] linhas = saida.ToString().Split('\n');
		Assert.Single(linhas, l => l.StartsWith("kongregate.stats.submit(Score, 2)"));
		Assert.Single(linhas, l => l.StartsWith("kongregate.stats.submit(Level1, 2)"));
		Assert.Equal(8, Globais.chances);
	}

	[Fact]
	public void TargetReachedWinsNextLevelAndGameWonPlaysAgain()
	{
		Termina(0, 3, "Congratulations", 1);
		// Level 3 needs 5 dives, so 4 fail and 5 win the game.
		Termina(2, 4, "Sorry, they need to dive on the pool...", 2);
		Termina(2, 5, "Congratulations, you won the Game!", 0);
	}
}

public class HudTests : Jogo
{
	[Fact]
	public void BottomButtonsTooltipsAndBars()
	{
		Nivel(0);
		Assert.True(Drew("Level: 1") && Drew("Score: 0") && Drew("Bodies: 8"));
		float z = Cam.transform.position.z;
		// Holding zoom in for 5 frames moves the camera +1.5, i.e. 0.3 per frame; holding zoom out
		// for 15 frames ends at z − 3, since 1.5 − 4.5 = −3.
		Run("mouse 360 30", "down mouse0", "frames 5", "up mouse0", "frames 1");
		Assert.True(Drew("Zoom in"));
		Assert.Equal(z + 1.5f, Cam.transform.position.z, 0.05);
		Run("mouse 430 30", "down mouse0", "frames 15", "up mouse0", "frames 1");
		Assert.Equal(z - 3, Cam.transform.position.z, 0.05);
		// Show bodies uses camera mode 3 only while held, and mode 1 is back within 100 frames.
		Run("mouse 40 30", "down mouse0", "frames 1");
		Assert.True(Drew("botao01b") && Drew("Show bodies"));
		Assert.Equal(3, Cam.modo_camera);
		Run("up mouse0", "frames 100");
		Assert.Equal(1, Cam.modo_camera);
		// The 100-frame waits keep the sound button's tooltip and icon states apart between
		// clicks.
		Click(690, 30);
		Run("frames 1");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Drew("botao05c") && Drew("Toggle Sound on/off"));
		Run("frames 100");
		Click(690, 30);
		Assert.Equal(1, AudioListener.volume);
		Run("frames 100");
		// Pause stops time and audio, and the paused banner is drawn within 11 frames.
		Click(760, 30);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Run("frames 11");
		Assert.True(Drew("G A M E  P A U S E D"));
		Click(760, 30);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Drew("G A M E  P A U S E D"));
		Lanca();
		Run("frames 1");
		float v = Get<RCorpo>("Corpo1").velo_atual;
		// The velocity label shows velo_atual rounded, and the body count drops to 7.
		Assert.True(v > 10 && Drew("Velocity: " + Mathf.Round(v)) && Drew("Bodies: 7"));
		Assert.Contains(GUI.drawn, t => t.StartsWith("Distance: "));
	}

	[Fact]
	public void RestartMapReloadsTheLevelAndReturnTheFirst()
	{
		Nivel(1);
		Lanca();
		Click(760, 30);
		// The restart button reloads level 2's scene even while paused, and clears the pause, time
		// scale and chances.
		Run("mouse 110 30", "down mouse0", "frames 1", "up mouse0", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(8, Globais.chances);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		// Return goes back to scene 0 with map 1.
		Run("down Return", "frames 1", "up Return", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Globais.mapa_atual);
	}
}

public class CameraTests : Jogo
{
	[Fact]
	public void KeysArrowsWheelMoveAndF1Resets()
	{
		Nivel(0);
		Vector3 p = Cam.transform.position;
		// W moves 0.3 per frame, +3 in 10 frames; with Shift the next 10 frames add 6 more, for +9
		// in all.
		Run("down W", "frames 10", "up W");
		Assert.Equal(p.y + 3, Cam.transform.position.y, 0.01);
		Run("down LeftShift", "down W", "frames 10", "up W", "up LeftShift");
		Assert.Equal(p.y + 9, Cam.transform.position.y, 0.2);
		// Holding the mouse at the left edge for 11 frames pans the camera 3 units to the left;
		// moving it away stops the pan.
		Run("mouse 40 300", "frames 11", "mouse 400 500");
		Assert.Equal(p.x - 3, Cam.transform.position.x, 0.1);
		// One notch of wheel −1 moves the camera +0.3 in z.
		Run("wheel -1", "frames 2");
		Assert.Equal(p.z + 0.3f, Cam.transform.position.z, 0.05);
		Run("down F1", "frames 1", "up F1");
		Assert.Equal(Cam.pos_inicial, Cam.transform.position);
		Assert.Equal(1, Cam.modo_camera);
		// With a 90° yaw the camera's right axis is −z, so D moves the camera 3 units in −z and
		// leaves x unchanged.
		Cam.transform.rotation = Quaternion.Euler(0, 90, 0);
		Run("down D", "frames 10", "up D");
		Assert.Equal(Cam.pos_inicial.x, Cam.transform.position.x, 0.01);
		Assert.Equal(Cam.pos_inicial.z - 3, Cam.transform.position.z, 0.01);
	}

	[Theory]
	[InlineData(0, 45, 45)]
	[InlineData(2, 80, 55)]
	public void MovesStayInsideTheMapBounds(int cena, float max_x, float max_y)
	{
		Nivel(cena);
		// 300 frames of fast diagonal moves reach the level's bounds, and a huge wheel value
		// reaches its z limit, −64 or −85.
		Run("down D", "down W", "down LeftShift", "frames 300");
		Assert.Equal(max_x, Cam.transform.position.x, 0.05);
		Assert.Equal(max_y, Cam.transform.position.y, 0.05);
		Run("wheel 500", "frames 2");
		Assert.Equal(cena == 2 ? -85 : -64, Cam.transform.position.z, 0.05);
	}
}

public class SoundTests : Jogo
{
	static string Clip(string nome) => Get<AudioSource>(nome).clip.name;

	[Fact]
	public void SoundScriptsPickAndPlayTheirClips()
	{
		Nivel(0);
		// A short drag picks the stretch clip, and releasing picks the throw clip.
		Puxa(300, 320, 2);
		Assert.Equal("estica01_som", Clip("Som"));
		Run("up mouse0", "frames 2");
		Assert.Equal("lanca01_som", Clip("Som"));
		Assert.True(Get<AudioSource>("Som").isPlaying);
		// Staying on the ramp picks the ramp clip on Som2; a new collision picks one of three hit
		// clips on Som3 and one of six voice clips on the body.
		Run("send Corpo1 OnCollisionStay Ramp", "frames 1");
		Assert.Equal("rampa01_som", Clip("Som2"));
		Run("send Corpo1 OnCollisionEnter Ramp", "frames 1");
		Assert.Contains(Clip("Som3"), new[] { "bate01_som", "bate02_som", "bate03_som" });
		Assert.Matches("^ai0[1-6]$", Clip("Corpo1"));
		Assert.True(Get<AudioSource>("Corpo1").isPlaying);
		// The applause replaces the ramp clip some time between 40 and 60 frames after the dive.
		Run("send Corpo1 OnTriggerEnter Alvo", "frames 40");
		Assert.Equal("rampa01_som", Clip("Som2"));
		Run("frames 20");
		Assert.Equal("palmas01_som", Clip("Som2"));
	}
}

public class PortalAndCursorTests : Jogo
{
	[Fact]
	public void TrailPuffShrinksFadesAndGoes()
	{
		Nivel(0);
		Puxa(300, 320, 2);
		Run("up mouse0");
		// The puff is checked after 100 frames (scale 0.3, alpha 0.1) and is gone after 201;
		// Unity's bool test reads a destroyed object as false.
		GameObject puff = GameObject.Find("Rastro(Clone)");
		Run("frames 100");
		Assert.Equal(0.3f, puff.transform.localScale.x, 2);
		Assert.Equal(0.1f, puff.renderer.material.color.a, 2);
		Run("frames 101");
		Assert.False(puff);
		Assert.Empty(Todos("Rastro(Clone)"));
	}

	[Fact]
	public void PageCallbackGivesIdNameAndToken()
	{
		Host.Start(0);
		// The payload splits on '|' into user id, name and token, and the init call appears in the
		// console output.
		Run("frames 1", "send Kong OnKongregateAPILoaded 7|ana|tok");
		Kong kong = Get<Kong>("Kong");
		Assert.Contains("kongregateUnitySupport.initAPI('Kong', 'OnKongregateAPILoaded')", saida.ToString());
		Assert.True(kong.isKongregate);
		Assert.Equal(7, kong.userId);
		Assert.Equal("ana", kong.username);
		Assert.Equal("tok", kong.gameAuthToken);
	}

	[Fact]
	public void CursorStandsOnTheHitPoint()
	{
		Nivel(0);
		// With the mouse at the screen centre the cursor sits on the hit point at z 50, straight
		// ahead of the camera in x and y.
		Run("mouse 400 300", "frames 2");
		Vector3 c = GameObject.Find("Cursor").transform.position;
		Assert.Equal(Get<HitTester>("Cursor").hit_pos, c);
		Assert.Equal(50, c.z);
		Assert.Equal(Cam.transform.position.x, c.x, 3);
		Assert.Equal(Cam.transform.position.y, c.y, 3);
	}
}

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
		Assert.Equal(cena + 1, Globais.mapa_atual);
		Assert.Equal(precisa, Globais.precisa);
		Assert.Equal(4, Cam.modo_camera);
		Assert.True(Get<GUITexture>("Fade").color.a < 0.6f);
		Assert.Contains(GUI.drawn, t => t.Contains(nivel) && t.Contains("You need " + precisa));
		Run("frames 300");
		Assert.Equal(1, Cam.modo_camera);
		Assert.True(Vector3.Distance(Cam.transform.position, Cam.pos_mapa) <= 2);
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
		Puxa(300, 320, 70);
		Assert.Equal(1, corpo.selecionado);
		Assert.Equal(3, GameObject.Find("Grid").transform.position.z);
		Transform seta = GameObject.Find("Seta").transform;
		Assert.Equal(corpo.distancia, seta.localScale.z, 3);
		Assert.True(corpo.distancia > 5);
		Assert.True(GameObject.Find("Simulador").transform.position.x < -17);
		Assert.Equal(5, Todos("Rastro(Clone)").Length);
		Vector3 antes = corpo.transform.position;
		Run("up mouse0", "frames 10");
		Assert.Equal(7, Globais.chances);
		Assert.Equal(1, Globais.corpo_ativo);
		Assert.Equal(2, Cam.modo_camera);
		Assert.Equal(1, corpo.ativo);
		Vector3 voo = corpo.transform.position - antes;
		Vector3 mira = corpo.transform.rotation * Vector3.forward;
		Assert.True(Vector3.Dot(voo, mira) / voo.magnitude > 0.999f);
		Assert.Equal(50, GameObject.Find("Grid").transform.position.z);
	}

	[Fact]
	public void ReleaseWithinOneUnitCancels()
	{
		Nivel(0);
		RCorpo corpo = Get<RCorpo>("Corpo1");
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
		Run("send Corpo1 OnCollisionEnter Ramp");
		GameObject sangue = GameObject.Find("Sangue(Clone)");
		Assert.Equal(GameObject.Find("Corpo1").transform.position, sangue.transform.position);
		Run("send Corpo1 OnTriggerEnter Alvo", "frames 1");
		Assert.Equal(1, Globais.colocados);
		Assert.Equal("palmas01_som", Get<AudioSource>("Som2").clip.name);
		Assert.Contains("kongregate.stats.submit(Dives, 1)", saida.ToString());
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
		Run("send Corpo1 OnTriggerEnter Alvo", "frames 1");
		Assert.Equal(0, Globais.colocados);
		Assert.True(Globais.passar_rampa > 5.9f);
		Assert.True(Drew("You need to use the ramp!"));
		Assert.Equal("nao01_som", Get<AudioSource>("Som2").clip.name);
		Run("frames 80", "down F1", "frames 1", "up F1");
		Lanca();
		Run("send Corpo2 OnTriggerEnter Fora", "frames 1");
		Assert.Equal(3, Get<RCorpo>("Corpo2").ativo);
		Assert.Equal("ou01_som", Get<AudioSource>("Som").clip.name);
		Run("frames 80", "down F1", "frames 1", "up F1");
		Lanca();
		RCorpo corpo = Get<RCorpo>("Corpo3");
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
		Puxa(400, 302, 60);
		Assert.Equal(350, Get<RCorpo>("Corpo1").forca_move);
		Assert.Equal(0.7f, GameObject.Find("Simulador").rigidbody.velocity.magnitude, 3);
		Run("up mouse0", "frames 1");
		Lanca(0, 300);
		RCorpo corpo = Get<RCorpo>("Corpo1");
		Assert.Equal(20, corpo.distancia);
		Assert.Equal(20000, Globais.forca_move);
		Assert.Equal(40, corpo.rigidbody.velocity.magnitude, 3);
	}
}

public class LevelEndTests : Jogo
{
	static void Joga(int mergulhos)
	{
		for (int i = 1; i <= 8; i++) LancaFora("Corpo" + i, i <= mergulhos);
	}

	[Fact]
	public void LastBodyShowsResultAndSendsStatsOnce()
	{
		Nivel(0);
		Joga(2);
		Run("frames 20");
		Assert.True(Drew("Sorry, they need to dive on the pool..."));
		Assert.Equal(4, Cam.modo_camera);
		string s = saida.ToString();
		Assert.Single(s.Split('\n'), l => l.StartsWith("kongregate.stats.submit(Score, 2)"));
		Assert.Single(s.Split('\n'), l => l.StartsWith("kongregate.stats.submit(Level1, 2)"));
		Click(400, 200);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(8, Globais.chances);
	}

	[Fact]
	public void TargetReachedWinsNextLevelAndGameWonPlaysAgain()
	{
		Nivel(0);
		Joga(3);
		Run("frames 2");
		Assert.True(Drew("Congratulations"));
		Click(400, 200);
		Assert.Equal(1, Application.loadedLevel);
		Nivel(2);
		Joga(4);
		Run("frames 2");
		Assert.True(Drew("Sorry, they need to dive on the pool..."));
		Click(400, 200);
		Assert.Equal(2, Application.loadedLevel);
		Nivel(2);
		Joga(5);
		Run("frames 2");
		Assert.True(Drew("Congratulations, you won the Game!"));
		Click(400, 200);
		Assert.Equal(0, Application.loadedLevel);
	}
}

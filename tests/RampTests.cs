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

/*
 * Drives scene 3, the builder, through Host's text commands. The tests check the anchors, beams
 * and mirrors that clicks create, the simulate switch, hover tints, deletion, the camera's keys
 * and wheel, and the ball's speed. Each test first calls Host.Start, which removes every object
 * and resets time, held keys and the mouse before the scene is built again, so no test sees
 * another's pieces.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BuilderTests : Jogo
{
	// The screen pixel over grid point X, Y: the camera stands 40 in front of the grid.
	static string Sobre(float x, float y) => $"mouse {400 + x * 12.99f} {300 + y * 12.99f}";

	/// <summary>
	/// Sobre's factor follows from the camera's 60 degree field of view: at distance 40, half the
	/// 600-pixel height spans 40 × tan 30° ≈ 23.09 units, and 300 / 23.09 ≈ 12.99 pixels a unit;
	/// pixel 400, 300 lies on the camera's axis, over grid point 0, 0.
	/// </summary>
	static void Ponto(float x, float y) => Run(Sobre(x, y), "frames 2", "down mouse0", "frames 1", "up mouse0", "frames 1");

	/// <summary>
	/// Single makes each lookup also assert that exactly one object of that name lies within 0.01
	/// of the point.
	/// </summary>
	static GameObject Em(string nome, float x, float y, float z) =>
		Todos(nome).Single(o => Vector3.Distance(o.transform.position, new Vector3(x, y, z)) < 0.01f);

	static void Viga()
	{
		Host.Start(3);
		Run("frames 1");
		Ponto(0, 0);
		Ponto(6, 4);
	}

	[Fact]
	public void TwoClicksMakeAnchorsBeamAndMirrors()
	{
		Host.Start(3);
		Run("frames 1");
		Ponto(0, 0);
		// Each anchor comes as a pair, one at z -0.1 and a mirror at z 20 (the default of
		// BGlobais.grid_pos2), and each points at the other through meu_mirror.
		GameObject a = Em("A1", 0, 0, -0.1f), ma = Em("A1", 0, 0, 20);
		Assert.Equal(new Vector3(2, 2, 2), a.transform.localScale);
		Assert.Equal(new Vector3(2, 2, 2), ((BoxCollider)a.collider).size);
		Assert.Same(ma, a.GetComponent<BAncora>().meu_mirror);
		Assert.Same(a, ma.GetComponent<BAncora>().meu_mirror);
		Run(Sobre(6, 4), "frames 2");
		LineRenderer linha = Get<LineRenderer>("Cursor");
		Assert.Equal(new Vector3(0, 0, -0.1f), linha.posicoes[0]);
		Assert.Equal(new Vector3(6, 4, -0.1f), linha.posicoes[1]);
		Ponto(6, 4);
		GameObject b = Em("A1", 6, 4, -0.1f), mb = Em("A1", 6, 4, 20);
		Assert.Same(mb, b.GetComponent<BAncora>().meu_mirror);
		BPeca viga = Em("Cube", 3, 2, -0.1f).GetComponent<BPeca>(), espelho = Em("Cube", 3, 2, 20).GetComponent<BPeca>();
		// The beam's length is √(6² + 4²) = √52 ≈ 7.211 less 1.8, which gives 5.411; its angle is
		// atan(4/6) ≈ 33.69°, and its centre is the midpoint 3, 2.
		Assert.Equal(System.MathF.Sqrt(52) - 1.8f, viga.transform.localScale.x, 3);
		Assert.Equal(33.69f, viga.transform.eulerAngles.z, 1);
		Assert.Equal(1, viga.invertida);
		Assert.Same(a, viga.conecta1);
		Assert.Same(b, viga.conecta2);
		Assert.Same(ma, espelho.conecta1);
		Assert.Same(mb, espelho.conecta2);
		Assert.Equal(1, espelho.invertida);
		Assert.Equal(Vector3.zero, linha.posicoes[1]);
	}

	[Fact]
	public void PointsSnapToTheGridAndAHoveredAnchorIsReused()
	{
		Viga();
		Ponto(3.4f, -1.2f);
		// 3.4, -1.2 lands on 4, -2, as rounding to a step of 2 gives: 3.4 / 2 = 1.7 → 2 → 4, and
		// -1.2 / 2 = -0.6 → -1 → -2.
		Assert.Single(Todos("A1"), o => o.transform.position.x == 4 && o.transform.position.y == -2 && o.transform.position.z < 0);
		Run(Sobre(-12, 10), "frames 1", "down mouse1", "frames 1", "up mouse1");
		Ponto(6, 4);
		Ponto(0, 10);
		// The eight are four anchors with their mirrors, at 0,0, 6,4, 4,-2 and 0,10; the hovered
		// anchor at 6,4 was reused, not duplicated.
		Assert.Equal(8, Todos("A1").Length);
		BPeca viga = Em("Cube", 3, 7, -0.1f).GetComponent<BPeca>(), espelho = Em("Cube", 3, 7, 20).GetComponent<BPeca>();
		Assert.Same(Em("A1", 6, 4, -0.1f), viga.conecta1);
		Assert.Same(Em("A1", 6, 4, 20), espelho.conecta1);
		Assert.Equal(0, viga.invertida);
	}

	[Fact]
	public void RightButtonMenuBarAndSimulationPlaceNothing()
	{
		Viga();
		Ponto(-6, 0);
		Run(Sobre(-12, 10), "frames 1", "down mouse1", "frames 1", "up mouse1", "frames 1");
		Assert.Equal(0, Get<BCursor>("Cursor").pontos);
		Assert.Equal(Vector3.zero, Get<LineRenderer>("Cursor").posicoes[1]);
		Ponto(-6, -8);
		Click(300, 30);
		Assert.Equal(1, Get<BCursor>("Cursor").pontos);
		Click(50, 25);
		Assert.Equal(1, Get<BGlobais>("BGlobais").ligado);
		Ponto(-10, 6);
		Assert.Equal(8, Todos("A1").Length);
		Assert.Equal(2, Todos("Cube").Length);
	}

	[Fact]
	public void SimulateJoinsBeamsToAnchorsAndStopResets()
	{
		Viga();
		Click(50, 25);
		Run("frames 2");
		Assert.True(Drew("Stop"));
		BPeca viga = Em("Cube", 3, 2, -0.1f).GetComponent<BPeca>();
		Vector3 pose = viga.transform.position;
		// Beam mass is 0.15 per unit of length, and each anchor weighs 0.3.
		Assert.Equal(viga.transform.localScale.x * 0.15f, viga.rigidbody.mass, 4);
		Assert.Equal(0.3f, viga.conecta1.rigidbody.mass, 4);
		HingeJoint junta = viga.hingeJoint;
		Assert.Same(viga.conecta1.rigidbody, junta.connectedBody);
		Assert.Equal(new Vector3(-0.5f, 0, 0), junta.anchor);
		Assert.Equal(new Vector3(0, 0, 1), junta.axis);
		Assert.Equal(50, junta.breakForce);
		// DestroyImmediate removes the first joint at once, so hingeJoint, which returns the first
		// match, now finds the second joint, to conecta2 at the other end, x 0.5.
		Object.DestroyImmediate(junta);
		Assert.Same(viga.conecta2.rigidbody, viga.hingeJoint.connectedBody);
		Assert.Equal(new Vector3(0.5f, 0, 0), viga.hingeJoint.anchor);
		Assert.Equal(new Vector3(0, 0, 1), viga.hingeJoint.axis);
		Assert.Equal(50, viga.hingeJoint.breakForce);
		// The stub engine has no gravity, so the beam is given a velocity by hand to make it move.
		viga.rigidbody.velocity = new Vector3(0, -5, 0);
		Run("frames 10");
		Assert.NotEqual(pose, viga.transform.position);
		Click(50, 25);
		Assert.Equal(0, Get<BGlobais>("BGlobais").ligado);
		Run("frames 1");
		Assert.False(viga.rigidbody);
		Assert.False(viga.conecta1.rigidbody);
		Assert.False(viga.hingeJoint);
		Assert.Equal(pose, viga.transform.position);
	}

	[Fact]
	public void HoverTintsLinkedPiecesAndRightClickDeletes()
	{
		Viga();
		Run(Sobre(3, 2), "frames 1");
		BPeca viga = Em("Cube", 3, 2, -0.1f).GetComponent<BPeca>();
		Assert.Equal(new Color(1, 0.5f, 0.5f, 1), viga.renderer.material.color);
		Assert.Equal(new Color(0.7f, 0.7f, 0, 1), viga.conecta1.renderer.material.color);
		Assert.Equal(new Color(0.7f, 0.7f, 0, 1), viga.conecta2.renderer.material.color);
		Run(Sobre(0, 0), "frames 1");
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), viga.renderer.material.color);
		Assert.Same(viga.conecta1, Get<BGlobais>("BGlobais").conector);
		Run(Sobre(3, 2), "frames 1", "down mouse1", "frames 1", "up mouse1");
		Assert.False(viga);
	}

	[Fact]
	public void CameraMovesTurnsZoomsResetsAndFollowsTheBall()
	{
		Host.Start(3);
		Run("down W", "frames 10");
		BCamera cam = Get<BCamera>("Camera");
		Assert.Equal(0, cam.transform.position.y);
		Run("up W", "down F1", "frames 1", "up F1", "down W", "frames 10", "up W");
		Assert.Equal(2, cam.transform.position.y, 3);
		Run("down LeftShift", "down W", "frames 10", "up W", "up LeftShift", "frames 1");
		// 354 is a pitch of -6 degrees, 0.6 degrees a frame over ten frames.
		Assert.Equal(354, cam.transform.eulerAngles.x, 0.1);
		Run("down F1", "frames 1", "up F1", "wheel -2", "frames 2");
		Assert.Equal(-39.6f, cam.transform.position.z, 0.05);
		Run("down F1", "frames 1", "up F1", "frames 1");
		Assert.Equal(new Vector3(0, 0, -40), cam.transform.position);
		Assert.Equal(Quaternion.identity, cam.transform.rotation);
		Run("down LeftShift", "down D", "frames 150", "up D", "up LeftShift", "down D", "frames 10", "up D", "wheel -2", "frames 1");
		Assert.Equal(0.4f, cam.transform.position.x, 0.05);
		Assert.Equal(-42, cam.transform.position.z, 0.05);
		Run("down F2", "frames 1", "up F2", "frames 5");
		Assert.Equal(GameObject.Find("Bola").transform.position + new Vector3(0, 1, 0), cam.transform.position);
	}

	[Fact]
	public void BallSpeedGrowsOnePercentAStep()
	{
		Host.Start(3);
		Run("frames 50");
		GameObject bola = GameObject.Find("Bola");
		// 1.01^50 ≈ 1.645; adding up the speeds over 50 frames of 0.02 s gives about 1.29 to 1.30,
		// past 1.2.
		Assert.Equal(System.MathF.Pow(1.01f, 50), bola.rigidbody.velocity.x, 3);
		Assert.True(bola.transform.position.x > 1.2f);
	}
}
